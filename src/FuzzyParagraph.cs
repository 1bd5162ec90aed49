using System;
using System.Text;
using System.Collections;

namespace Fuzzy_Logic_Library
{
	/// <summary>
	/// FuzzyParagraph contains the base for a notional fuzzy paragraph not based upon a specific fuzzy set. 
	/// </summary>
	public class FuzzyParagraph : FuzzyBasic
	{
		private ArrayList arrayParagraph;

		public string Paragraph
		{
			get 
			{
				StringBuilder paragraph = new StringBuilder();

				// Sentences are joined by single spaces; each already carries its own final
				// punctuation.
				for(int nIdx = 0; nIdx < arrayParagraph.Count; nIdx++)
				{
					paragraph.Append(((FuzzySentence) arrayParagraph[nIdx]).Sentence);

					if(nIdx != arrayParagraph.Count - 1)
						paragraph.Append(" ");
				}
				return paragraph.ToString();
			}
		}
		
		public FuzzyParagraph()
		{
			arrayParagraph = new ArrayList();
		}

		public FuzzyParagraph(string strParagraph)
		{
			arrayParagraph = new ArrayList();

			AddParagraph(strParagraph);
		}

		public void AddSentence(FuzzySentence fuzzySentence)
		{
			arrayParagraph.Add(fuzzySentence);
		}

		public void AddParagraph(string strParagraph)
		{
			// Clears existing sentences, so a call replaces the content rather than adding to it.
			arrayParagraph.Clear();
			
			StringBuilder strSentence = new StringBuilder();

			for(int nIdx = 0; nIdx < strParagraph.Length; nIdx++)
			{
				// The terminator stays with its sentence, because FuzzySentence needs it to add
				// the last word.
				if(strParagraph[nIdx] == '.' || strParagraph[nIdx] == '?')
				{
					strSentence.Append(strParagraph[nIdx]);
					// Trim removes the space left after the previous terminator.
					arrayParagraph.Add(new FuzzySentence(strSentence.ToString().Trim()));
					strSentence.Length = 0;
				}
				else
					strSentence.Append(strParagraph[nIdx]);
			}
			// a last sentence with no closing '.' or '?' is added as it stands
			if(strSentence.ToString().Trim().Length > 0)
				arrayParagraph.Add(new FuzzySentence(strSentence.ToString().Trim()));
		}
	}
}
