/*
 * Keeps a list of FuzzyDecision entries, each with a Name, a Number tally and an IsValid flag,
 * plus one separate Decision that is not a list entry. Callers add entries and change tallies by
 * index or by the first matching name, then call Compare, which picks the highest valid tally and
 * breaks ties at random. With two or more entries, Compare also marks every entry off the top
 * tally invalid. Validate then copies "any entry still valid" into both the set's IsValid and
 * Decision.IsValid. Save and Load use one element order, and the equality operators compare name,
 * count, Decision and entries position by position.
 */
using System;
using System.Xml;


namespace Fuzzy_Logic_Library
{
	public class FuzzyDecisionSet : FuzzySet
	{
		bool bIsValid;
		FuzzyDecision fdDecision;
		/// <summary>
		/// Limit on failed random draws in Compare when several valid entries tie. With 50, Compare
		/// gives up and returns null after 51 misses.
		/// </summary>
		int nRandomAttempts = 50;
		
		public bool IsValid
		{
			get { return bIsValid; }
			set { bIsValid = value; }
		}
		
		/// <summary>
		/// This is a set-level decision kept apart from the list entries. The collection ranks
		/// whole sets by its Number, and Save, Load and the equality operators handle it separately
		/// from the entries.
		/// </summary>
		public FuzzyDecision Decision
		{
			get { return fdDecision; }
		}
		
		public int RandomAttempts
		{
			get { return nRandomAttempts; }
			set { nRandomAttempts = value; }
		}
		
		public FuzzyDecisionSet ( )
		{
			IsValid = true;
			fdDecision = new FuzzyDecision ( );
		}
		public FuzzyDecisionSet ( string strName )
		{
			Name = strName;
			IsValid = true;
			fdDecision = new FuzzyDecision ( );
		}
		
		/// <summary>
		/// Returns null when decision is at or past Count.
		/// </summary>
		public string GetName ( int decision )
		{
			if ( decision < Count )
				return ( ( FuzzyDecision ) this [ decision ] ).Name;
			
			return null;
		}
		
		/// <summary>
		/// Scans for the highest Number, ignoring validity. A later entry must be strictly greater
		/// to take over, so ties go to the earliest: tallies [4, 7, 7] return index 1.
		/// </summary>
		public FuzzyDecision WinningDecision ( )
		{
			int max = 0;
			
			for ( int i = 0; i < Count; i++ )
			{
				if ( ( ( FuzzyDecision ) this [ i ] ).Number > ( ( FuzzyDecision ) this [ max ] ).Number )
					max = i;
			}
			
			return ( FuzzyDecision ) this [ max ];
		}
		
		/// <summary>
		/// While the current pick is invalid, any valid entry replaces it outright. Once the pick
		/// is valid, only a valid entry with a strictly higher Number replaces it. Tracing [invalid
		/// 9, valid 3, valid 5] moves the pick to index 1, then index 2, and returns 5. If no entry
		/// is valid, entry 0 is returned although it is invalid.
		/// </summary>
		public FuzzyDecision WinningValidDecision ( )
		{
			int max = 0;
			
			for ( int i = 0; i < Count; i++ )
			{
				if ( ( ( FuzzyDecision ) this [ i ] ).IsValid )
				if ( ( ( FuzzyDecision ) this [ max ] ).IsValid )
				{
					if ( ( ( FuzzyDecision ) this [ i ] ).Number > ( ( FuzzyDecision ) this [ max ] ).Number )
						max = i;
				}
				else
					max = i;
			}
			
			return ( FuzzyDecision ) this [ max ];
		}
		
		/// <summary>
		/// Strict less-than keeps the earliest of tied lowest entries, regardless of validity.
		/// </summary>
		public FuzzyDecision LosingDecision ( )
		{
			int min = 0;
			
			for ( int i = 0; i < Count; i++ )
			{
				if ( ( ( FuzzyDecision ) this [ i ] ).Number < ( ( FuzzyDecision ) this [ min ] ).Number )
					min = i;
			}
			
			return ( FuzzyDecision ) this [ min ];
		}
		
		/// <summary>
		/// Uses the selection rule of WinningValidDecision with the comparison reversed. With no
		/// valid entry it falls back to entry 0.
		/// </summary>
		public FuzzyDecision LosingValidDecision ( )
		{
			int min = 0;

			for ( int i = 0; i < Count; i++ )
			{
				if ( ( ( FuzzyDecision ) this [ i ] ).IsValid )
				if ( ( ( FuzzyDecision ) this [ min ] ).IsValid )
				{
					if ( ( ( FuzzyDecision ) this [ i ] ).Number < ( ( FuzzyDecision ) this [ min ] ).Number )
						min = i;
				}
				else
					min = i;
			}

			return ( FuzzyDecision ) this [ min ];
		}
		
		public void AddDecision ( )
		{
			this.Add ( new FuzzyDecision ( ) );
		}
		
		public void AddDecision ( string name )
		{
			this.Add ( new FuzzyDecision ( name ) );
		}
		
		/// <summary>
		/// This is the only overload that sets IsValid at creation; the others keep the
		/// FuzzyDecision default.
		/// </summary>
		public void AddDecision ( string name, bool isValid )
		{
			FuzzyDecision fuzzy = new FuzzyDecision ( name );
			fuzzy.IsValid = isValid;
			
			this.Add ( fuzzy );
		}
		
		public void AddDecision ( FuzzyDecision decision )
		{
			this.Add ( decision );
		}
		
		/// <summary>
		/// Like every index-based method here, this returns false and changes nothing when index is
		/// at or past Count.
		/// </summary>
		public bool IncrementAt ( int index )
		{
			if ( index < Count)
			{
				FuzzyDecision fuzzy = ( FuzzyDecision ) this [ index ];
				fuzzy.Number ++;
				
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Only the first entry with a matching name is changed. Setting i to Count ends the loop,
		/// so later entries with the same name stay untouched; the other ByName methods stop the
		/// same way.
		/// </summary>
		public bool IncrementByName ( string name )
		{
			bool found = false;
			
			for ( int i = 0; i < Count; i++ )
			{
				if ( name == ( ( FuzzyDecision ) this [ i ] ).Name )
				{
					FuzzyDecision fuzzy = ( FuzzyDecision ) this [ i ];
					fuzzy.Number ++;
					found = true;
					i = Count;
				}
			}
			
			return found;
		}
		
		
		public bool DecrementAt ( int index )
		{
			if ( index < Count)
			{
				FuzzyDecision fuzzy = ( FuzzyDecision ) this [ index ];
				fuzzy.Number --;
				
				return true;
			}
			return false;
		}

		public bool DecrementByName ( string name )
		{
			bool found = false;
			
			for ( int i = 0; i < Count; i++ )
			{
				if ( name == ( ( FuzzyDecision ) this [ i ] ).Name )
				{
					FuzzyDecision fuzzy = ( FuzzyDecision ) this [ i ];
					fuzzy.Number --;
					found = true;
					i = Count;
				}
			}
			
			return found;
		}
		
		public bool AddAt ( int index, int number )
		{
			if ( index < Count)
			{
				( ( FuzzyDecision ) this [ index ] ).Number += number;
				
				return true;
			}
			return false;
		}
		
		public bool AddByName ( string name, int number )
		{
			bool found = false;
			
			for ( int i = 0; i < Count; i++ )
			{
				if ( name == ( ( FuzzyDecision ) this [ i ] ).Name )
				{
					( ( FuzzyDecision ) this [ i ] ).Number += number;
					found = true;
					i = Count;
				}
			}
			
			return found;
		}
		
		public bool SubtractAt ( int index, int number )
		{
			if ( index < Count)
			{
				( ( FuzzyDecision ) this [ index ] ).Number -= number;
				
				return true;
			}
			return false;
		}

		public bool SubtractByName ( string name, int number )
		{
			bool found = false;
			
			for ( int i = 0; i < Count; i++ )
			{
				if ( name == ( ( FuzzyDecision ) this [ i ] ).Name )
				{
					( ( FuzzyDecision ) this [ i ] ).Number -= number;
					found = true;
					i = Count;
				}
			}
			
			return found;
		}
		
		public bool ZeroNumberAt ( int index )
		{
			if ( index < Count)
			{
				( ( FuzzyDecision ) this [ index ] ).Number = 0;
				
				return true;
			}
			return false;
		}

		public bool ZeroNumberByName ( string name )
		{
			bool found = false;
			
			for ( int i = 0; i < Count; i++ )
			{
				if ( name == ( ( FuzzyDecision ) this [ i ] ).Name )
				{
					( ( FuzzyDecision ) this [ i ] ).Number = 0;
					found = true;
					i = Count;
				}
			}
			
			return found;
		}

		/// <summary>
		/// Picks one entry holding the highest tally among valid entries, and changes the set while
		/// doing so. With zero entries it returns null. With exactly one entry it returns that
		/// entry whatever its IsValid.
		/// </summary>
		public FuzzyDecision Compare ( )
		{
			if ( Count == 0 )
				return null;

			if ( Count > 1 )
			{
				double topScore = 0;
				int winner = 0;
				int total = 0;
				
				// topScore starts at the best valid tally, so the next loop counts in total only
				// the valid entries that tie it. If no entry is valid, total stays 0.
				topScore = WinningValidDecision ( ).Number;
				
				for ( int i = 0; i < Count; i++ )
				{
					if ( ( ( FuzzyDecision ) this [ i ] ).Number >= topScore )
					if ( ( ( FuzzyDecision ) this [ i ] ).IsValid )
					{
						topScore = ( ( FuzzyDecision ) this [ i ] ).Number;
						total ++;
					}
				}

				// Every entry whose tally differs from topScore is marked invalid, so afterwards
				// only top-scoring entries can still be valid. For example, tallies [3, 7, 7, 2]
				// leave at most indexes 1 and 2 valid.
				for ( int i = 0; i < Count; i++ )
				{
					if ( ( ( FuzzyDecision ) this [ i ] ).Number != topScore )
						( ( FuzzyDecision ) this [ i ] ).IsValid = false;
				}
				
				// A single valid top entry is returned directly, without drawing.
				if ( total == 1 )
					for ( int i = 0; i < Count; i++ )
						if ( ( ( FuzzyDecision ) this [ i ] ).Number == topScore )
						if ( ( ( FuzzyDecision ) this [ i ] ).IsValid )
							return ( FuzzyDecision ) this [ i ];
				
				// Ties are broken by uniform draws over all indexes, and a draw that lands on a
				// non-top entry counts as a miss. For [3, 7, 7, 2] each draw hits with probability
				// 1/2, so null after 51 misses has chance 2^-51. With total 0 no draw can match,
				// so the method always returns null once the misses run out.
				Random random = new Random ( ); 
				int attempts = 0;

				while ( true )
				{
					winner = random.Next ( Count );
					
					if ( ( ( FuzzyDecision ) this [ winner ] ).Number == topScore )
					if ( ( ( FuzzyDecision ) this [ winner ] ).IsValid )
						return ( FuzzyDecision ) this [ winner ];

					attempts ++;
					if ( attempts > RandomAttempts )
						return null;
				}

			}
			
			// Reached only when there is exactly one entry.
			if ( Count == 1 )
				return ( FuzzyDecision ) this [ 0 ];
			
			return null;
		}
		
		/// <summary>
		/// One or more valid entries make both the set and Decision valid, and zero valid entries
		/// make both invalid. The result is left in IsValid and also returned.
		/// </summary>
		public bool Validate ( )
		{
			int valid = 0;
			
			for ( int i = 0; i < Count; i++ )
			{
				if ( ( ( FuzzyDecision ) this [ i ] ).IsValid ) 
					valid ++;
			}
			
			if ( valid > 0 )
			{
				Decision.IsValid = true;
				IsValid = true;
			}
			else
			{
				Decision.IsValid = false;
				IsValid = false;
			}
			
			return IsValid;
		}
		
		public bool SetIsValidAt ( int index, bool valid )
		{
			if ( index < Count)
			{
				( ( FuzzyDecision ) this [ index ] ).IsValid = valid;
				return true;
			}
			return false;
		}
		
		public bool SetIsValidByName ( string name, bool valid )
		{
			bool found = false;
			
			for ( int i = 0; i < Count; i++ )
			{
				if ( name == ( ( FuzzyDecision ) this [ i ] ).Name )
				{
					( ( FuzzyDecision ) this [ i ] ).IsValid = valid;
					found = true;
					i = Count;
				}
			}
			
			return found;
		}
		
		/// <summary>
		/// Returns false both when the first matching entry is invalid and when no name matches, so
		/// a caller cannot tell the two cases apart. GetValidByName behaves the same.
		/// </summary>
		public bool IsValidByName ( string name )
		{
			for ( int i = 0; i < Count; i++ )
			{
				if ( name == ( ( FuzzyDecision ) this [ i ] ).Name )
				{
					return ( ( FuzzyDecision ) this [ i ] ).IsValid;
				}
			}
			return false;
		}
		
		public bool GetValidAt ( int index )
		{
			if ( index < Count)
			{
				return ( ( FuzzyDecision ) this [ index ] ).IsValid;
			}
			return false;
		}
		
		public bool GetValidByName ( string name )
		{
			for ( int i = 0; i < Count; i++ )
			{
				if ( name == ( ( FuzzyDecision ) this [ i ] ).Name )
				{
					return ( ( FuzzyDecision ) this [ i ] ).IsValid;
				}
			}
			return false;
		}
		
		/// <summary>
		/// An out-of-range index gives 0, the same value as an entry whose tally is 0.
		/// </summary>
		public int GetNumberAt ( int index )
		{
			if ( index < Count)
			{
				return ( int ) ( ( FuzzyDecision ) this [ index ] ).Number;
			}
			return 0;
		}
		
		public int GetNumberByName ( string name )
		{
			for ( int i = 0; i < Count; i++ )
			{
				if ( name == ( ( FuzzyDecision ) this [ i ] ).Name )
				{
					return ( int ) ( ( FuzzyDecision ) this [ i ] ).Number;
				}
			}
			return 0;
		}
		
		public FuzzyDecision GetDecisionAt ( int index )
		{
			if ( index < Count)
			{
				return ( FuzzyDecision ) this [ index ];
			}
			return null;
		}
		
		public FuzzyDecision GetDecisionByName(string name )
		{
			for ( int i = 0; i < Count; i++ )
			{
				if ( name == ( ( FuzzyDecision ) this [ i ] ).Name )
				{
					return ( FuzzyDecision ) this [ i ];
				}
			}
			return null;
		}
		
		/// <summary>
		/// Writes a FuzzyDecisionSet element holding Name, then a Decision element wrapping
		/// Decision's own output, then each entry's output in list order. Load reads them back in
		/// this order.
		/// </summary>
		public virtual void Save ( XmlWriter xmlWriter )
		{
			xmlWriter.WriteStartElement ( "FuzzyDecisionSet" );
			xmlWriter.WriteElementString ( "Name", Name );
			
			xmlWriter.WriteStartElement ( "Decision" );
			Decision.Save ( xmlWriter );
			xmlWriter.WriteEndElement ( );
			
			for ( int i = 0; i < Count; i++ )
				( ( FuzzyDecision ) this [ i ] ).Save ( xmlWriter );
			
			xmlWriter.WriteEndElement ( );
		}
		
		/// <summary>
		/// Skips to the first node named Name and takes the value of the node after it. It then
		/// skips to Decision and passes the reader to Decision.Load. If the input ends early, the
		/// method returns with whatever it has read so far. Loaded entries are appended, so entries
		/// already in the set are kept.
		/// </summary>
		public virtual void Load ( XmlReader xmlReader )
		{
			while ( xmlReader.Name != "Name" )
			{
				xmlReader.Read ( );
				if ( xmlReader.EOF )
					return;
			}
			xmlReader.Read ( );
			Name = xmlReader.Value;
			
			while ( xmlReader.Name != "Decision" )
			{
				xmlReader.Read ( );
				if ( xmlReader.EOF )
					return;
			}
			xmlReader.Read ( );
			Decision.Load ( xmlReader );
			
			// Each FuzzyDecision element becomes a new entry. Any other element, or the
			// FuzzyDecisionSet end tag, stops reading; other end tags and non-element nodes are
			// skipped.
			bool end = false;
			while ( ! end )
			{
				xmlReader.Read ( );
				if ( xmlReader.EOF )
					return;
				else if ( xmlReader.NodeType == XmlNodeType.Element )
				{
					switch ( xmlReader.Name )
					{
						case "FuzzyDecision":
						{
							FuzzyDecision fuzzyDecision = new FuzzyDecision ( );
							fuzzyDecision.Load ( xmlReader );
							AddDecision ( fuzzyDecision );
							break;
						}
						default:
						{
							end = true;
							break;
						}
					}
				}
				else if ( xmlReader.NodeType == XmlNodeType.EndElement )
				{
					switch ( xmlReader.Name )
					{
						case "FuzzyDecisionSet":
							end = true;
							break;
					}
				}
				
				if ( end )
					return;
			}
		}

		/// <summary>
		/// Null is detected by touching Count and catching NullReferenceException; comparing an
		/// operand with null here would call this operator again. Two nulls are equal and one null
		/// is not. Otherwise Name, Count, Decision and every entry at the same index must match, so
		/// the same entries in a different order compare unequal.
		/// </summary>
		public static bool operator == (FuzzyDecisionSet setOne, FuzzyDecisionSet setTwo)
		{
			bool	oneIsNull = false;
			bool	bothAreNull = false;

			try
			{
				int count = setOne.Count;
			}
			catch(System.NullReferenceException)
			{
				oneIsNull = true;
			}
			try
			{
				int count = setTwo.Count;
			}
			catch(System.NullReferenceException)
			{
				if ( oneIsNull )
					bothAreNull = true;
				else
					oneIsNull = true;
			}

			if (bothAreNull)
				return true;
			else if (oneIsNull)
				return false;

			if (setOne.Name != setTwo.Name)
				return false;

			if (setOne.Count != setTwo.Count)
				return false;

			if (setOne.Decision != setTwo.Decision)
				return false;

			bool Result = true;

			for (int i = 0; i < setOne.Count; i++)
			{
				if (((FuzzyDecision)setOne[i]) != ((FuzzyDecision)setTwo[i]))
					Result = false;
			}
			if (Result)
				return true;

			return false;
		}

		/// <summary>
		/// Returns the negation of == through the same null, field and entry checks.
		/// </summary>
		public static bool operator != (FuzzyDecisionSet setOne, FuzzyDecisionSet setTwo)
		{
			bool	oneIsNull = false;
			bool	bothAreNull = false;

			try
			{
				int count = setOne.Count;
			}
			catch(System.NullReferenceException)
			{
				oneIsNull = true;
			}
			try
			{
				int count = setTwo.Count;
			}
			catch(System.NullReferenceException)
			{
				if ( oneIsNull )
					bothAreNull = true;
				else
					oneIsNull = true;
			}

			if (bothAreNull)
				return false;
			else if (oneIsNull)
				return true;

			if (setOne.Name != setTwo.Name)
				return true;

			if (setOne.Count != setTwo.Count)
				return true;

			if (setOne.Decision != setTwo.Decision)
				return true;

			bool Result = false;

			for (int i = 0; i < setOne.Count; i++)
			{
				if (((FuzzyDecision) setOne[i]) != ((FuzzyDecision) setTwo[i]))
					Result = true;
			}

			if (Result)
				return true;

			return false;
		}

		/// <summary>
		/// Requires exactly the same runtime type, so an instance of a subclass never equals a
		/// plain FuzzyDecisionSet; after that check it defers to ==.
		/// </summary>
		public override bool Equals ( object obj)
		{
			if (obj == null || GetType() != obj.GetType())
				return false;

			FuzzyDecisionSet	set = (FuzzyDecisionSet) obj;

			return this == set;
		}

		public override int GetHashCode ( )
		{
			return base.GetHashCode ( ) ^ this.Name.GetHashCode ( );
		}
	}
}
