namespace Fuzzy_Logic_Library
{
	/// <summary>Interface that specifies the basic Comparisons that
	/// Fuzzy objects must have</summary>
	public interface IFuzzyBasicComparisonRules
	{
		/// <summary>
		/// FuzzyInteger and FuzzyDouble store these flags, but their operators only copy them.
		/// </summary>
		bool IsGreaterThan
		{
			get;
			set;
		}
		
		bool IsLessThan
		{
			get;
			set;
		}
		
		bool IsEqual
		{
			get;
			set;
		}
	}
}
