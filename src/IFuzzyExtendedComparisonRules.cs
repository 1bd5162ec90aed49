namespace Fuzzy_Logic_Library
{
	/// <summary>Interface that specifies the extended Comparisons that
	/// Fuzzy objects may have</summary>
	public interface IFuzzyExtendedComparisonRules
	{
		/// <summary>
		/// Not implemented by FuzzyInteger or FuzzyDouble, which declare only the basic interface.
		/// </summary>
		bool IsNotEqual
		{
			get;
			set;
		}
		
		bool IsLessThanOrEqual
		{
			get;
			set;
		}
		
		bool IsGreaterThanOrEqual
		{
			get;
			set;
		}
	}
}
