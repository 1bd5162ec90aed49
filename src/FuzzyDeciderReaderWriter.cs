/*
 * Reads and writes one XML file whose name is built from the constructor argument plus
 * "Decider.xml", using a shared FileStream wrapped by an XmlTextReader or an XmlTextWriter. Every
 * public operation returns true on failure rather than throwing for the exceptions it catches, and
 * leaves the message in Error. OpenFileForReading or OpenFileForWriting must run before the
 * matching read or write helpers and Close methods. Reading only moves forward, so
 * ReadXmlElementFromBeginning closes and reopens the file to start over. GetDecisionCount relies
 * on that rewind to count entries and then hand back a reader positioned at the list.
 */
using System;
using System.IO;
using System.Xml;

namespace Fuzzy_Logic_Library
{
	public class FuzzyDeciderReaderWriter
	{
		private FileStream fileStream;
		private XmlTextWriter xmlWriter;
		private XmlTextReader xmlReader;
		private String strFileName;
		private String strDocumentName;
		/// <summary>
		/// Only the open methods and the read and write helpers assign this message, and nothing
		/// clears it after a success, so read Error only after a call has returned true.
		/// </summary>
		private String strError;
		/// <summary>
		/// Each call resets this to false first, so it reflects only the most recent operation.
		/// </summary>
		private bool bIsError;

		public String Error
		{
			get
			{
				return strError;
			}
		}
		public bool IsError
		{
			get
			{
				return bIsError;
			}
		}

		/// <summary>
		/// For example, "Plant.xml" and "Plant" both become "PlantDecider.xml", while "Plant.XML"
		/// becomes "Plant.XMLDecider.xml" because the match on ".xml" is case sensitive; a null
		/// argument throws at EndsWith.
		/// </summary>
		public FuzzyDeciderReaderWriter(String deciderFile)
		{
			// the possible extension for a fuzzyDecider file will be
			// for instance : October-48-96Decider.xml
			if(deciderFile.EndsWith(".xml"))
				deciderFile = deciderFile.Remove(deciderFile.Length-4, 4);
			strFileName = deciderFile + "Decider.xml";
			strDocumentName = deciderFile;
			bIsError = false;
		}

		/// <summary>
		/// The catch clauses run from most to least derived (FileNotFoundException,
		/// DirectoryNotFoundException and PathTooLongException before IOException, and
		/// ArgumentOutOfRangeException before ArgumentException); putting a base type first makes
		/// the later clauses unreachable, which the compiler rejects.
		/// </summary>
		public bool OpenFileForReading()
		{
			bIsError = false;
			try
			{
				fileStream = new FileStream(strFileName,FileMode.Open,
					FileAccess.Read,FileShare.Read);
				try
				{
					xmlReader = new XmlTextReader(fileStream);
					// With no resolver, the reader does not fetch external DTDs or entities that
					// the file refers to.
					xmlReader.XmlResolver = null;
				}
				catch (ArgumentNullException sexp)
				{
					strError = "Error Argument Null Exception thrown opening " +
						"the xml reader, reason :- " + sexp.Message;
					bIsError = true;
				}
			}
			catch (ArgumentNullException anExp)
			{
				strError = "Error Argument Null Exception thrown opening file :- "
					+ strFileName + ", reason :- " + anExp.Message;
				bIsError = true;
			}
			catch(ArgumentOutOfRangeException aoorExp)
			{
				strError = "Error Argument Out Of Range Exception thrown opening " +
					"the file :- " + strFileName + ", reason :- " + aoorExp.Message;
				bIsError = true;
			}
			catch (ArgumentException aExp)
			{
				strError = "Error Argument Exception thrown opeing the file :- "
					+ strFileName + ", reason :- " + aExp.Message;
				bIsError = true;
			}
			catch (FileNotFoundException fnfExp)
			{
				strError = "Error File Not Found Exception thrown opening the " +
					"file := " + strFileName + ", reason :-" + fnfExp.Message;
				bIsError = true;
			}
			catch (DirectoryNotFoundException dnfExp)
			{
				strError = "Error Directory Not Found Exception thrown opening" +
					" the file :- " + strFileName + ", reason :- " + dnfExp.Message;
				bIsError = true;
			}
			catch (PathTooLongException ptlExp)
			{
				strError = "Error Path Too Long Exception thrown opening the " +
					"file :- " + strFileName + ", reason :- " + ptlExp.Message;
				bIsError = true;
			}
			catch (IOException ioExp)
			{
				strError = "Error IO Exception thrown opening the file :- "
					+ strFileName + ", reason :- " + ioExp.Message;
				bIsError = true;
			}
			catch (System.Security.SecurityException secExp)
			{
				strError = "Error Security Exception thrown opening the file :- " +
					strFileName + ", reason :- " + secExp.Message;
				bIsError = true;
			}
			catch (UnauthorizedAccessException uaExp)
			{
				strError = "Error Unauthorised Access Exception thrown opening" +
					" the file :- " +strFileName + ", reason :- " + uaExp.Message;
				bIsError = true;
			}
			return bIsError;
		}

		/// <summary>
		/// With bTruncate false, CreateNew is tried first; if it throws IOException, for example
		/// because the file exists, Create is used and truncates the file. Both branches therefore
		/// start with an empty file, and FileShare.ReadWrite lets other handles open it while it is
		/// being written.
		/// </summary>
		public bool OpenFileForWriting(bool bTruncate)
		{
			bIsError = false;
			try
			{
				if(!bTruncate)
				{
					// the file is created new, if it already exists it is
					// recreated
					try
					{
						fileStream = new FileStream(strFileName, FileMode.CreateNew,
							FileAccess.Write,FileShare.ReadWrite);
					}
					catch (IOException)
					{
						fileStream = new FileStream(strFileName, FileMode.Create,
							FileAccess.Write,FileShare.ReadWrite);
					}
				}
				else
				{
					fileStream = new FileStream(strFileName,FileMode.Create,
						FileAccess.Write,FileShare.ReadWrite);
				}
				try
				{
					xmlWriter = new XmlTextWriter(fileStream,
						System.Text.Encoding.UTF8);
				}
				catch (ArgumentNullException sexp)
				{
					strError = "Error Argument Null Exception thrown opening " +
						"the xml writer, reason :- " + sexp.Message;
					bIsError = true;
				}
				catch (ArgumentException argExp)
				{
					strError = "Error Argument Exception thrown opening the " +
						"xml writer, reason :- " + argExp.Message;
					bIsError = true;
				}
				// This already writes the XML declaration, so calling StartXmlDocument afterwards
				// makes XmlTextWriter throw InvalidOperationException, which is reported as an
				// error.
				try
				{
					xmlWriter.WriteStartDocument();
				}
				catch (InvalidOperationException ioExp)
				{
					strError = "Error Invalid Operation Exception thrown writing" +
						" the start of the xml document, reason :- " + ioExp.Message;
					bIsError = true;
				}
			}
			catch (ArgumentNullException anExp)
			{
				strError = "Error Argument Null Exception thrown opening file :- "
					+ strFileName + ", reason :- " + anExp.Message;
				bIsError = true;
			}
			catch(ArgumentOutOfRangeException aoorExp)
			{
				strError = "Error Argument Out Of Range Exception thrown opening " +
					"the file :- " + strFileName + ", reason :- " + aoorExp.Message;
				bIsError = true;
			}
			catch (ArgumentException aExp)
			{
				strError = "Error Argument Exception thrown opeing the file :- "
					+ strFileName + ", reason :- " + aExp.Message;
				bIsError = true;
			}
			catch (FileNotFoundException fnfExp)
			{
				strError = "Error File Not Found Exception thrown opening the " +
					"file := " + strFileName + ", reason :-" + fnfExp.Message;
				bIsError = true;
			}
			catch (DirectoryNotFoundException dnfExp)
			{
				strError = "Error Directory Not Found Exception thrown opening" +
					" the file :- " + strFileName + ", reason :- " + dnfExp.Message;
				bIsError = true;
			}
			catch (PathTooLongException ptlExp)
			{
				strError = "Error Path Too Long Exception thrown opening the " +
					"file :- " + strFileName + ", reason :- " + ptlExp.Message;
				bIsError = true;
			}
			catch (IOException ioExp)
			{
				strError = "Error IO Exception thrown opening the file :- "
					+ strFileName + ", reason :- " + ioExp.Message;
				bIsError = true;
			}
			catch (System.Security.SecurityException secExp)
			{
				strError = "Error Security Exception thrown opening the file :- "
					+ strFileName + ", reason :- " + secExp.Message;
				bIsError = true;
			}
			catch (UnauthorizedAccessException uaExp)
			{
				strError = "Error Unauthorised Access Exception thrown opening" +
					" the file :- " + strFileName + ", reason :- " + uaExp.Message;
				bIsError = true;
			}
			return bIsError;
		}

		/// <summary>
		/// Closing the XmlTextReader also closes the FileStream under it, so another
		/// OpenFileForReading is needed before any further reads.
		/// </summary>
		public void CloseReader()
		{
			xmlReader.Close();
		}
		/// <summary>
		/// Closing the writer flushes any buffered output and closes the file stream, so nothing
		/// written before this call is left unsaved.
		/// </summary>
		public void CloseWriter()
		{
			xmlWriter.Close();
		}

		#region Xml Writing
		/// <summary>
		/// Writes a complete element containing only text; to nest it, call it between
		/// StartXmlSection and EndXmlSection.
		/// </summary>
		public bool WriteXmlElement(String xmlName, String xmlValue)
		{
			bIsError = false;
			try
			{
				xmlWriter.WriteElementString(xmlName,xmlValue);
			}
			catch (InvalidOperationException ioExp)	
			{
				strError = "Error Invalid Operation thrown writing the xml element " +
					xmlName + ", reason :- " + ioExp.Message;
				bIsError = true;
			}
			return bIsError;
		}
		public bool StartXmlSection(String xmlName)
		{
			bIsError = false;
			try
			{
				xmlWriter.WriteStartElement(xmlName);
			}
			catch(InvalidOperationException ioExp)
			{
				strError = "Error Invalid Operation thrown writing the start element " +
					xmlName + ", reason :- " + ioExp.Message;
				bIsError = true;
			}
			return bIsError;
		}
		/// <summary>
		/// Closes the innermost element that is still open, so calls must pair with StartXmlSection
		/// in reverse order.
		/// </summary>
		public bool EndXmlSection()
		{
			bIsError = false;
			try 
			{
				xmlWriter.WriteEndElement();
			}
			catch (InvalidOperationException ioExp)
			{
				strError = "Error Invalid Operation thrown writing the end Element," +
					" reason :- " + ioExp.Message;
				bIsError = true;
			}
			return bIsError;
		}
		public bool StartXmlDocument()
		{
			bIsError = false;
			try
			{
				xmlWriter.WriteStartDocument();
			}
			catch (InvalidOperationException ioExp)
			{
				strError = "Error Invalid Operation Exception thrown starting " +
					"the document, reason :- " + ioExp.Message;
				bIsError = true;
			}
			return bIsError;
		}
		/// <summary>
		/// WriteEndDocument also closes every element that is still open; XmlTextWriter throws
		/// ArgumentException when the document it has produced is not valid.
		/// </summary>
		public bool EndXmlDocument()
		{
			bIsError = false;
			try 
			{
				xmlWriter.WriteEndDocument();
			}
			catch (ArgumentException argExp)
			{
				strError = "Error Argument Exception thrown writing the end of the" +
					" document, reason :- " + argExp.Message;
				bIsError = true;
			}
			return bIsError;
		}
		#endregion // Writing

		#region Xml Reading
		/// <summary>
		/// Moves forward to the first node named xmlName that is not an end tag and then one node
		/// further, taking that node's value; this reads the text of a simple element and gives an
		/// empty value for an element whose first child is another element.
		/// </summary>
		public bool ReadXmlElement(String xmlName, out String xmlValue)
		{
			bIsError = false;
			xmlValue = "";
			try
			{
				// Scanning is forward only: an element already passed is not found again, and
				// reaching the end of the file is an error.
				while(xmlReader.Name != xmlName || xmlReader.NodeType == XmlNodeType.EndElement)
				{
					if(!xmlReader.Read())
					{
						strError = "Error end of file reached trying to read " + xmlName;
						bIsError = true;
						return bIsError;
					}
				}
				xmlReader.Read();
				xmlValue = xmlReader.Value;
			}
			catch (XmlException xmlExp)
			{
				strError = "Error Xml Exception thrown trying to read " + xmlName +
					", reason :- " + xmlExp.Message;
				bIsError = true;
			}
			return bIsError;
		}
		/// <summary>
		/// The reader is closed and the file reopened, so the scan starts again from the first
		/// node; if reopening fails, true is returned and Error holds the message set by
		/// OpenFileForReading.
		/// </summary>
		public bool ReadXmlElementFromBeginning(String xmlName, out String xmlValue)
		{
			xmlReader.Close();
			xmlValue = "";
			if(OpenFileForReading()) // this means there has been an error
				return true;
			return ReadXmlElement(xmlName, out xmlValue);
		}
		#endregion // Reading
		/// <summary>
		/// Counts the depth-2 elements in the PossibleDecisions section and then rewinds. For
		/// example, with PossibleDecisions at depth 1 holding three decisions and no whitespace
		/// between them, ReadXmlElement leaves the reader on the first decision, which is the
		/// initial count++. The loop then counts the other two, giving 3. Children inside a
		/// decision are at depth 3 and are not counted.
		/// </summary>
		public bool GetDecisionCount(out int count)
		{
			bIsError = false;
			count = 0;
			try
			{
				String strValue;
				bool bIsEndElement = false;
				if(!ReadXmlElementFromBeginning("PossibleDecisions", out strValue)) 
				{  // count first dcision which was read Above by ReadXmlElement
					count++;
					while(xmlReader.Read())
					{
						if(xmlReader.NodeType == XmlNodeType.Element &&
							!bIsEndElement && xmlReader.Depth == 2)
							count++; // namely of of the FuzzyDecisions in the list
						// After the closing tag, later depth-2 elements belong to other sections,
						// so this flag stops counting while the loop still reads to the end of the
						// file.
						if(xmlReader.NodeType == XmlNodeType.EndElement &&
							xmlReader.Name == "PossibleDecisions")
							bIsEndElement = true;
					}
				}
				// The count reads the reader through to the end, so this rewind leaves it just
				// after the PossibleDecisions start tag for the calls that follow. If the section
				// is missing, this call also fails, count stays 0 and true is returned.
				if(ReadXmlElementFromBeginning("PossibleDecisions", out strValue))
					bIsError = true;
			}
			catch(XmlException xmExp)
			{
				strError = "Error reading the xml file in GetDecisionCount, reason " + 
					xmExp.Message;
				bIsError = true;
			}
			return bIsError;
		}
	}
}
