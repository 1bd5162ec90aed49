using System;

namespace Fuzzy_Logic_Library
{
	/// <summary>
	/// Number, Minimum and Maximum are set but not declared here; they come from FuzzyBasic.
	/// </summary>
	public class FuzzyWord : FuzzyBasic
	{
		private string strWord;
		private double dMinMaxDifference;
		private double dComparedMembership;

		private char[] punctuationArray;

		private int nMinimumLetters;
		private int nValueDifference;
		private bool bAcceptPlurals;
		private int nMaximumIncorrectLetters;
		private bool bLowerCase;

		public string Word
		{
			get
			{
				return strWord;
			}
			set
			{
				// A null word throws on Length below, after the field has already been assigned.
				strWord = value;

				double nValue = 0;

				for(int nIdx = 0; nIdx < strWord.Length; nIdx++)
				{
					// The value is the sum of the character codes, for example "ab" gives 97 + 98
					// = 195.
					nValue = nValue + strWord[nIdx];
				}

				// A zero margin is replaced with 10, so Minimum and Maximum can never be equal to
				// the value.
				if(dMinMaxDifference == 0)
					dMinMaxDifference = 10;

				// With the default margin, "ab" gives Minimum 185 and Maximum 205.
				Maximum = nValue + dMinMaxDifference;
				Minimum = nValue - dMinMaxDifference;

				Number = nValue;
			}
		}
		
		public double ComparedMembership
		{
			get 
			{ 
				return dComparedMembership; 
			}
			set 
			{ 
				dComparedMembership = value; 
			}
		}
		
		public int MinimumMatchingLetters
		{
			get 
			{ 
				return nMinimumLetters; 
			}
			set 
			{ 
				nMinimumLetters = value; 
			}
		}

		///<value>
		///The value difference property represents gradation of the compared word.
		///The purpose of this is to represent the fact that the greater the difference
		///from the value of the word, the smaller the membership from the word.
		///</value>
		public int ValueDifference
		{
			get 
			{ 
				return nValueDifference; 
			}
			set 
			{ 
				nValueDifference = value; 
			}
		}
		
		///<value>
		///If set to true, compared words that are the plural form of
		///the established word will return a value in its membership
		///equal to one.
		///</value>
		public bool AcceptPlurals
		{
			get 
			{ 
				return bAcceptPlurals; 
			}
			set 
			{ 
				bAcceptPlurals = value; 
			}
		}

		///<value>
		///Indicates how many incorrect letters upto (and after) the incorrect letters
		///should represent membership to the word
		///</value>
		public int MaximumIncorrectLetters
		{
			get 
			{ 
				return nMaximumIncorrectLetters; 
			}
			set 
			{ 
				nMaximumIncorrectLetters = value; 
			}
		}
		
		///<value>
		///If set to true, all upper case letters will be treated as
		///lower case letters.
		///</value>
		public bool LowerCase
		{
			get 
			{ 
				return bLowerCase; 
			}
			set 
			{ 
				bLowerCase = value; 
			}
		}

		public FuzzyWord()
		{
			dMinMaxDifference = 0;
			dComparedMembership = 0;
			strWord = null;

			// Defaults: 3 matching letters, band width 10, plurals accepted, 2 incorrect letters
			// allowed, case kept.
			nMinimumLetters = 3;
			nValueDifference = 10;
			bAcceptPlurals = true;
			nMaximumIncorrectLetters = 2;
			bLowerCase = false;

			punctuationArray = new char[5];

			punctuationArray[0] = ';';
			punctuationArray[1] = ',';
			punctuationArray[2] = '.';
			punctuationArray[3] = ':';
			punctuationArray[4] = '?';
		}

		/// <summary>
		/// The word is set after this() runs, so the margin is still 0 and the setter uses 10.
		/// </summary>
		public FuzzyWord(string word) : this()
		{			
			Word = word;			
		}

		public FuzzyWord(string word, double minMaxDifference) : this()
		{
			dMinMaxDifference = minMaxDifference;
			Word = word;
		}

		public FuzzyWord Compare(string comparison)
		{
			if(comparison == "" || comparison == null)
				return null;
			
			// Only a string that ends with punctuation is cut, and a dash just before it goes too.
			if(comparison.LastIndexOfAny(punctuationArray) == comparison.Length - 1)
			{
				// cuts off a dash before the punctuation
				if(comparison.Length > 1 && comparison[comparison.Length - 2] == '-')
					comparison = comparison.Remove(comparison.Length - 1, 1);
				
				// removes any punctuation
				comparison = comparison.Remove(comparison.Length - 1, 1);
				
				// checks there is still something left 
				if(comparison == "" || comparison == null)
					return null;
			}
			// coverts comparison string to all lower case
			if(LowerCase)
				comparison = comparison.ToLower();

			// removes any plurals if required
			if(AcceptPlurals)
			{
				// The s check runs after lower-casing, so a plural only matches when Word has the
				// same case.
				if(comparison[comparison.Length - 1] == 's' || comparison[comparison.Length - 1] == 'S')
				{
					string singular = comparison.Remove(comparison.Length - 1, 1);

					if(singular == "" || singular == null)
						return null;

					// removes any possesive apostrophes
					if(singular[singular.Length - 1] == '\'')
						singular = singular.Remove(singular.Length - 1, 1);
					
					// if the word matches without the plurolaising letter, it gets a value of one
					if(singular == Word)
					{
						// Each returned word is built from the comparison string, so its own
						// Number is that string's value.
						FuzzyWord newWord = new FuzzyWord(comparison);
						newWord.ComparedMembership = 1;
						return newWord;
					}
				}
			}
			// exact match
			if(comparison == Word)
			{
				FuzzyWord newWord = new FuzzyWord(comparison);
				newWord.ComparedMembership = 1;
				return newWord;
			}
			
			// Matching and scoring use the stripped comparison, but a plural that failed the test
			// above keeps its s.
			double nValue = 0;
			
			// caclulates value of comparision string
			for(int nIdx = 0; nIdx < comparison.Length; nIdx++)
			{
				nValue = nValue + comparison[nIdx];
			}

			int nMatchingLetters = 0;

			// Letters are matched only by position, so one inserted letter at the start can make
			// every later letter miss.
			for(int nIdx = 0; nIdx < Word.Length; nIdx++)
			{
				if(nIdx < Word.Length && nIdx < comparison.Length
					&& Word[nIdx] == comparison[nIdx])
					nMatchingLetters++;
			}

			// Matches below MinimumMatchingLetters return null, so words shorter than 3 letters
			// never score.
			if(nMatchingLetters >= MinimumMatchingLetters)
			{
				// the comparison string is longer than the word with no more
				// than the maximum number of incorrect letters
				if(comparison.Length > Word.Length
					&& nMatchingLetters + MaximumIncorrectLetters >= comparison.Length)
				{
					FuzzyWord newWord = new FuzzyWord(comparison);
							
					// Longer strings score above 1 and rise as the letter sum moves away; with
					// width 10 and Number 300, a sum of 315 scores 1.25.
					if(nValue >= (Number - nValueDifference) 
						&& nValue <= (Number + nValueDifference))
						newWord.ComparedMembership = 1.12;

					else if(nValue >= (Number - (nValueDifference * 2))
						&& nValue <= (Number + (nValueDifference * 2)))
						newWord.ComparedMembership = 1.25;

					else if(nValue >= (Number - (nValueDifference * 3))
						&& nValue <= (Number + (nValueDifference * 3)))
						newWord.ComparedMembership = 1.37;

					else if(nValue >= (Number - (nValueDifference * 4))
						&& nValue <= (Number + (nValueDifference * 4)))
						newWord.ComparedMembership = 1.5;
							
					else if(nValue >= (Number - (nValueDifference * 5))
						&& nValue <= (Number + (nValueDifference * 5)))
						newWord.ComparedMembership = 1.63;

					else if(nValue >= (Number - (nValueDifference * 6))
						&& nValue <= (Number + (nValueDifference * 6)))
						newWord.ComparedMembership = 1.75;
					else
						newWord.ComparedMembership = 1.87;
                        
					return newWord;
				}
				else if(comparison.Length <= Word.Length
					&& nMatchingLetters + MaximumIncorrectLetters >= Word.Length)
				{
					FuzzyWord newWord = new FuzzyWord(comparison);

					if(nValue >= (Number - nValueDifference) 
						&& nValue <= (Number + nValueDifference))
						newWord.ComparedMembership = 0.87;

					else if(nValue >= (Number - (nValueDifference * 2))
						&& nValue <= (Number + (nValueDifference * 2)))
						newWord.ComparedMembership = 0.75;

					else if(nValue >= (Number - (nValueDifference * 3))
						&& nValue <= (Number + (nValueDifference * 3)))
						newWord.ComparedMembership = 0.63;

					else if(nValue >= (Number - (nValueDifference * 4))
						&& nValue <= (Number + (nValueDifference * 4)))
						newWord.ComparedMembership = 0.5;
							
					else if(nValue >= (Number - (nValueDifference * 5))
						&& nValue <= (Number + (nValueDifference * 5)))
						newWord.ComparedMembership = 0.37;

					else if(nValue >= (Number - (nValueDifference * 6))
						&& nValue <= (Number + (nValueDifference * 6)))
						newWord.ComparedMembership = 0.25;
					else
						newWord.ComparedMembership = 0.12;
               
					return newWord;
				}
			}
			// Null means no membership; callers must test for it before reading
			// ComparedMembership.
			return null;
		}
	}
}
