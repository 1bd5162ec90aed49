using System;

namespace Fuzzy_Logic_Library
{
	/// <summary>
	/// FuzzyParagraphSet contains one or more fuzzy paragraphs that were created from converting
	/// one or more pre-existing paragraphs (in the form of a regular String) that contained
	/// a common theme into a fuzzy paragraph.
	/// </summary>
	public class FuzzyParagraphSet : FuzzySet
	{
		/// <summary>
		/// Name is set by the other constructor, so this one leaves it unset.
		/// </summary>
		public FuzzyParagraphSet()
		{}
		
		public FuzzyParagraphSet(string strName)
		{
			// Name is declared on FuzzySet, not in this class.
			Name = strName;
		}
	}
}
