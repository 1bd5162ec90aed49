using System;

namespace Fuzzy_Logic_Library
{
	/// <summary>
	/// FuzzyDouble allows you to compare doubles fuzzily
	/// </summary>
	public class FuzzyDouble : IFuzzyBasicComparisonRules
	{		
		/// <summary>
		/// Same flag rule as FuzzyInteger: arithmetic copies the left operand's flags and
		/// comparisons ignore them.
		/// </summary>
		private bool bGreaterThan;
		private bool bLessThan;
		private bool bEqual;

		private double dNumber;

		// sets the value of the fuzzy double
		public double Number
		{
			get
			{
				return dNumber;
			}
			set
			{
				dNumber = value;
			}
		}

		///<summary>Default constructor</summary>
		public FuzzyDouble()
		{
			bGreaterThan = false;
			bLessThan = false;
			bEqual = false;
		}

		///<summary>FuzzyDouble constructor which initialises to the fuzzy value passed</summary>
		public FuzzyDouble(double dValue)
		{
			// Leaves all three flags false, the same as the default constructor.
			dNumber = dValue;
			bGreaterThan = false;
			bLessThan = false;
			bEqual = false;
		}

		/// <summary>
		/// Sets only the greater-than flag; the value stays 0.0.
		/// </summary>
		public FuzzyDouble(bool greaterThan) : this()
		{
			bGreaterThan = greaterThan;
		}

		public FuzzyDouble(double dValue, bool greaterThan) : this(greaterThan) // constructor to initialise the value and only the greater than attribute
																			           // chains to FuzzyDouble(bool greaterThan)
		{
			dNumber = dValue;
		}

		/// <summary>
		/// Sets greater-than and less-than; equal stays false from the default constructor.
		/// </summary>
		public FuzzyDouble(bool greaterThan, bool lessThan) : this() // constructor to initialise only the greater than and less  
																		   // than attributes // chains to empty constructor FuzzyDouble()
		{
			bGreaterThan = greaterThan;
			bLessThan = lessThan;
		}

		public FuzzyDouble(double dValue, bool greaterThan, bool lessThan) : this(greaterThan, lessThan) // constructor to initialise the value, and only the greater
																										   // and less than attributes // chains to FuzzyDouble(bool greaterThan, bool lessThan)
		{
			dNumber = dValue;
		}

		/// <summary>
		/// Does not chain, so the value stays at the field default of 0.0.
		/// </summary>
		public FuzzyDouble(bool greaterThan, bool lessThan, bool equal)
		{
			bGreaterThan = greaterThan;
			bLessThan = lessThan;
			bEqual = equal;
		}

		public FuzzyDouble(double dValue, bool greaterThan, bool lessThan, bool equal) : this(greaterThan, lessThan, equal) // constructor to initialise the value
																															 // and all the attributes // chains to
																															 // FuzzyDouble(bool greaterThan, bool lessThan, bool equal)
		{
			dNumber = dValue;
		}		
		
		#region Comparison Properties

		///<summary>If set to <c>true</c>, this FuzzyDouble is greater than.</summary>
		public bool IsGreaterThan
		{
			get
			{
				return bGreaterThan;
			}
			set
			{
				bGreaterThan = value;
			}
		}
		
		///<summary>If set to <c>true</c>, this FuzzyDouble is less than.</summary>
		public bool IsLessThan
		{
			get
			{
				return bLessThan;
			}
			set
			{
				bLessThan = value;
			}
		}
		
		///<summary>If set to <c>true</c>, this FuzzyDouble is equal to.</summary>
		public bool IsEqual
		{
			get
			{
				return bEqual;
			}
			set
			{
				bEqual = value;
			}
		}
		#endregion

		///<summary>Allows manipulation of a FuzzyDouble added to an integer</summary>
		public static FuzzyDouble operator +(FuzzyDouble num, int number)
		{
			// The int is widened to double first; the result keeps only num's flags.
			return new FuzzyDouble(num.Number + number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows manipulation of two FuzzyDoubles added together</summary>
		public static FuzzyDouble operator +(FuzzyDouble num, FuzzyDouble number)
		{
			return new FuzzyDouble(num.Number + number.Number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows an integer to be subtracted from a FuzzyDouble</summary>
		public static FuzzyDouble operator -(FuzzyDouble num, int number)
		{
			return new FuzzyDouble(num.Number - number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows a FuzzyInteger to be subtracted from a FuzzyDouble</summary>
		public static FuzzyDouble operator -(FuzzyDouble num, FuzzyInteger number)
		{
			// Takes a FuzzyInteger on the right, not a FuzzyDouble; the int value is widened to
			// double.
			return new FuzzyDouble(num.Number - number.Number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}

		///<summary>Allows a FuzzyDouble to be multiplied by an integer</summary>
		public static FuzzyDouble operator *(FuzzyDouble num, int number)
		{
			// Flags are copied from num; no flags come from the int.
			return new FuzzyDouble(num.Number * number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows one FuzzyDouble to be multiplied by another</summary>
		public static FuzzyDouble operator *(FuzzyDouble num, FuzzyDouble number)
		{
			return new FuzzyDouble(num.Number * number.Number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		// devides the fuzzy double by an integer
		///<summary>Allows a FuzzyDouble to be divided by an integer</summary>
		public static FuzzyDouble operator /(FuzzyDouble num, int number)
		{
			// Floating division, so dividing by zero gives infinity or NaN rather than throwing.
			return new FuzzyDouble(num.Number / number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows a FuzzyDouble to be divided by another</summary>
		public static FuzzyDouble operator /(FuzzyDouble num, FuzzyDouble number)
		{
			return new FuzzyDouble(num.Number / number.Number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows a FuzzyDouble to be modulised by an integer</summary>
		public static FuzzyDouble operator %(FuzzyDouble num, int number)
		{
			// Floating remainder keeps the dividend's sign, for example -7.5 % 2 gives -1.5; a
			// zero divisor gives NaN.
			return new FuzzyDouble(num.Number % number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows a FuzzyDouble to be modulised by a FuzzyInteger</summary>
		public static FuzzyDouble operator %(FuzzyDouble num, FuzzyInteger number)
		{
			// Takes a FuzzyInteger divisor, whose value is widened to double before the remainder.
			return new FuzzyDouble(num.Number % number.Number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}

		///<summary>Allows a FuzzyDouble to be incremented by one</summary>
		public static FuzzyDouble operator ++(FuzzyDouble num)
		{
			// Returns a new instance; the original object is not changed.
			return new FuzzyDouble(num.Number + 1, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows a FuzzyDouble to be decremented by one</summary>
		public static FuzzyDouble operator --(FuzzyDouble num)
		{
			return new FuzzyDouble(num.Number - 1, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}

		///<summary>Allows a FuzzyDouble to be used in an is equal comparison with an integer</summary>
		public static bool operator ==(FuzzyDouble num, int number)
		{			
			// Exact floating equality, so 0.1 + 0.2 == 0.3 is false here.
			if(num.Number == number)
				return true;
			else
				return false;
		}
		
		///<summary>Allows a FuzzyDouble to be used in an is equal comparison with another FuzzyDouble</summary>
		public static bool operator ==(FuzzyDouble num, FuzzyDouble number)
		{	
			// The casts to object avoid calling this operator again; two nulls are equal and
			// one null is not.
			if((object)num == null || (object)number == null)
				return (object)num == (object)number;
			// NaN never equals anything, itself included, so a NaN value makes this false.
			if(num.Number == number.Number)
				return true;
			else
				return false;
		}

		///<summary>Allows a FuzzyDouble to be used in an is not equal comparison with an integer</summary>
		public static bool operator !=(FuzzyDouble num, int number)
		{			
			if(num.Number != number)
				return true;
			else
				return false;
		}
		
		///<summary>Allows a FuzzyDouble to be used in an is not equal comparison with an FuzzyDouble</summary>
		public static bool operator !=(FuzzyDouble num, FuzzyDouble number)
		{	
			if((object)num == null || (object)number == null)
				return (object)num != (object)number;
			if(num.Number != number.Number)
				return true;
			else
				return false;
		}

		///<summary>Allows a FuzzyDouble to be used in an is greater than comparison with an integer</summary>
		public static bool operator >(FuzzyDouble num, int number)
		{			
			if(num.Number > number)
				return true;
			else
				return false;
		}
		
		///<summary>Allows a FuzzyDouble to be used in an is greater than comparison with another FuzzyDouble</summary>
		public static bool operator >(FuzzyDouble num, FuzzyDouble number)
		{	
			// Any comparison with NaN is false, so NaN is neither greater nor less than anything.
			if(num.Number > number.Number)
				return true;
			else
				return false;
		}

		///<summary>Allows a FuzzyDouble to be used in an is less than comparison with an integer</summary>
		public static bool operator <(FuzzyDouble num, int number)
		{			
			if(num.Number < number)
				return true;
			else
				return false;
		}
		
		///<summary>Allows a FuzzyDouble to be used in an is less than comparison with another FuzzyDouble</summary>
		public static bool operator <(FuzzyDouble num, FuzzyDouble number)
		{	
			if(num.Number < number.Number)
				return true;
			else
				return false;
		}

		///<summary>Allows a FuzzyDouble to be used in an is greater than or equal comparison with an integer</summary>
		public static bool operator >=(FuzzyDouble num, int number)
		{			
			if(num.Number >= number)
				return true;
			else
				return false;
		}
		
		///<summary>Allows a FuzzyDouble to be used in an is greater than or equal comparison with another FuzzyDouble</summary>
		public static bool operator >=(FuzzyDouble num, FuzzyDouble number)
		{	
			if(num.Number >= number.Number)
				return true;
			else
				return false;
		}

		///<summary>Allows a FuzzyDouble to be used in an is less than or equal comparison with an integer</summary>
		public static bool operator <=(FuzzyDouble num, int number)
		{			
			if(num.Number <= number)
				return true;
			else
				return false;
		}
		
		///<summary>Allows a FuzzyDouble to be used in an is less than or equal comparison with an FuzzyDouble</summary>
		public static bool operator <=(FuzzyDouble num, FuzzyDouble number)
		{	
			if(num.Number <= number.Number)
				return true;
			else
				return false;
		}

		///<summary>Overridden object method: Returns a Boolean value saying whether the object is equal to another object</summary>
		public override bool Equals(System.Object obj)
		{
			// Reference equality, so it disagrees with the value-based == for distinct instances.
			return base.Equals (obj);
		}

		///<summary>Overridden object method: Returns the hash code of the FuzzyDouble type</summary>
		public override int GetHashCode()
		{
			// Identity hash, matching Equals rather than ==.
			return base.GetHashCode ();
		}

		///<summary>Overridden object method: Returns a string containing the name of the type and the values of the properties</summary>
		public override string ToString()
		{
			// base.ToString() gives the type name only, so Number does not appear.
			return base.ToString() + ", IsGreaterThan :- " + IsGreaterThan.ToString()
							+ ", IsLessThan :- " + IsLessThan.ToString() + ", IsEqual :- " 
							+ IsEqual.ToString();
		}
	}
}
