using System.Text;
using System.Collections;

namespace Fuzzy_Logic_Library
{
	/// <summary>
	/// FuzzySentence contains the base for a fuzzy sentence not based upon a specific fuzzy set. 
	/// </summary>
	public class FuzzySentence : FuzzyBasic
	{
		/// <summary>
		/// Holds FuzzyWord items, or null from AddWord(string); a null entry makes Sentence throw.
		/// </summary>
		private ArrayList arraySentence;

		/// <summary>
		/// Stays '\0' until AddSentence sees a '.' or '?', and is left out of Sentence until then.
		/// </summary>
		private char finalPunctuation;
		
		public string Sentence
		{
			get 
			{
				StringBuilder sentence = new StringBuilder();

				for(int nIdx = 0; nIdx < arraySentence.Count; nIdx++)
				{
					sentence.Append(((FuzzyWord) arraySentence[nIdx]).Word);

					// Words are joined by single spaces, and the final punctuation follows the
					// last word.
					if(nIdx != arraySentence.Count - 1)
						sentence.Append(" ");
					else if(finalPunctuation != '\0')
						sentence.Append(finalPunctuation);
				}
				return sentence.ToString();
			}
		}
		
		public FuzzySentence()
		{
			arraySentence = new ArrayList();
		}

		public FuzzySentence(string strSentence)
		{
			arraySentence = new ArrayList();

			AddSentence(strSentence);
		}

		public void AddWord(FuzzyWord fuzzyWord)
		{
			arraySentence.Add(fuzzyWord);
		}

		public void AddWord(string strWord)
		{
			arraySentence.Add(strWord == null ? null : new FuzzyWord(strWord));
		}

		public void AddSentence(string strSentence)
		{
			// Clears existing words, so a call replaces the sentence rather than appending to it.
			arraySentence.Clear();

			int lastIndex = 0;
			
			for(int nIdx = 0; nIdx < strSentence.Length; nIdx++)
			{
				// Two spaces in a row add an empty FuzzyWord, whose value is 0.
				if(strSentence[nIdx] == ' ')
				{
					arraySentence.Add(new FuzzyWord(strSentence.Substring(lastIndex, 
						nIdx - lastIndex)));

					lastIndex = nIdx + 1;
				}
				if(strSentence[nIdx] == '.' || strSentence[nIdx] == '?')
				{
					arraySentence.Add(new FuzzyWord(strSentence.Substring(lastIndex, nIdx - lastIndex)));
					finalPunctuation = strSentence[nIdx];
				}
			}
			// text after the last space with no closing '.' or '?' is the last word
			if(lastIndex < strSentence.Length && strSentence.IndexOfAny(new char[] {'.', '?'}, lastIndex) == -1)
				arraySentence.Add(new FuzzyWord(strSentence.Substring(lastIndex)));
		}
	}
}
