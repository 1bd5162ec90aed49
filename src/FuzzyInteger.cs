using System;

namespace Fuzzy_Logic_Library
{
	/// <summary>
	/// FuzzyInteger allows you to compare integers fuzzily
	/// </summary>
	public class FuzzyInteger : IFuzzyBasicComparisonRules
	{		
		/// <summary>
		/// The three flags are carried along unchanged by every arithmetic operator; no comparison
		/// operator reads or sets them.
		/// </summary>
		private bool bGreaterThan;
		private bool bLessThan;
		private bool bEqual;

		private int integer;	///<value>Integer.</value>

		// sets the value of the fuzzy integer
		public int Number
		{
			get
			{
				return integer;
			}
			set
			{
				integer = value;
			}
		}

		///<summary>Default constructor</summary>
		public FuzzyInteger()
		{
			bGreaterThan = false;
			bLessThan = false;
			bEqual = false;
		}

		///<summary>FuzzyInteger constructor which initialises to the fuzzy value passed</summary>
		public FuzzyInteger(int nValue)
		{
			// Leaves all three flags false, the same as the default constructor.
			integer = nValue;
			bGreaterThan = false;
			bLessThan = false;
			bEqual = false;
		}

		/// <summary>
		/// Sets only the greater-than flag; the value stays 0.
		/// </summary>
		public FuzzyInteger(bool greaterThan) : this()
		{
			bGreaterThan = greaterThan;
		}

		public FuzzyInteger(int nValue, bool greaterThan) : this(greaterThan) // constructor to initialise the value and only the greater than attribute
																			    // chains to FuzzyInteger(bool greaterThan)
		{
			integer = nValue;
		}

		/// <summary>
		/// Sets greater-than and less-than; equal stays false from the default constructor.
		/// </summary>
		public FuzzyInteger(bool greaterThan, bool lessThan) : this() // constructor to initialise only the greater than and less  
																		   // than attributes // chains to empty constructor FuzzyInteger()
		{
			bGreaterThan = greaterThan;
			bLessThan = lessThan;
		}

		public FuzzyInteger(int nValue, bool greaterThan, bool lessThan) : this(greaterThan, lessThan) // constructor to initialise the value, and only the greater
																										   // and less than attributes // chains to FuzzyInteger(bool greaterThan, bool lessThan)
		{
			integer = nValue;
		}

		/// <summary>
		/// This overload does not chain, so the value stays at the field default of 0.
		/// </summary>
		public FuzzyInteger(bool greaterThan, bool lessThan, bool equal)
		{
			bGreaterThan = greaterThan;
			bLessThan = lessThan;
			bEqual = equal;
		}

		public FuzzyInteger(int nValue, bool greaterThan, bool lessThan, bool equal) : this(greaterThan, lessThan, equal) // constructor to initialise the value
																															 // and all the attributes // chains to
																															 // FuzzyInteger(bool greaterThan, bool lessThan, bool equal)
		{
			integer = nValue;
		}		
		
		#region Comparison Properties

		///<summary>If set to <c>true</c>, this FuzzyInteger is greater than.</summary>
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
		
		///<summary>If set to <c>true</c>, this FuzzyInteger is less than.</summary>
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
		
		///<summary>If set to <c>true</c>, this FuzzyInteger is equal to.</summary>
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

		///<summary>Allows manipulation of a FuzzyInteger added to an integer</summary>
		public static FuzzyInteger operator +(FuzzyInteger num, int number)
		{
			// The result takes its flags from the left operand only; the right-hand value never
			// contributes flags.
			return new FuzzyInteger(num.Number + number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows manipulation of two FuzzyIntegers added together</summary>
		public static FuzzyInteger operator +(FuzzyInteger num, FuzzyInteger number)
		{
			// Flags come from num; those on number are dropped, so a + b and b + a can carry
			// different flags.
			return new FuzzyInteger(num.Number + number.Number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows an integer to be subtracted from a FuzzyInteger</summary>
		public static FuzzyInteger operator -(FuzzyInteger num, int number)
		{
			return new FuzzyInteger(num.Number - number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows one FuzzyInteger to be subtracted from another</summary>
		public static FuzzyInteger operator -(FuzzyInteger num, FuzzyInteger number)
		{
			return new FuzzyInteger(num.Number - number.Number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}

		///<summary>Allows a FuzzyInteger to be multiplied by an integer</summary>
		public static FuzzyInteger operator *(FuzzyInteger num, int number)
		{
			// Plain int multiplication, so overflow wraps unless the build checks arithmetic.
			return new FuzzyInteger(num.Number * number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows one FuzzyInteger to be multiplied by another</summary>
		public static FuzzyInteger operator *(FuzzyInteger num, FuzzyInteger number)
		{
			return new FuzzyInteger(num.Number * number.Number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		// devides the fuzzy integer by an integer
		///<summary>Allows a FuzzyInteger to be divided by an integer</summary>
		public static FuzzyInteger operator /(FuzzyInteger num, int number)
		{
			// Integer division truncates toward zero, for example 7 / 2 gives 3 and -7 / 2 gives
			// -3; a zero divisor throws DivideByZeroException.
			return new FuzzyInteger(num.Number / number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows a FuzzyInteger to be divided by another</summary>
		public static FuzzyInteger operator /(FuzzyInteger num, FuzzyInteger number)
		{
			return new FuzzyInteger(num.Number / number.Number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows a FuzzyInteger to be modulised by an integer</summary>
		public static FuzzyInteger operator %(FuzzyInteger num, int number)
		{
			// The remainder takes the sign of the dividend, for example -7 % 3 gives -1; a zero
			// divisor throws.
			return new FuzzyInteger(num.Number % number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows a FuzzyInteger to be modulised by another</summary>
		public static FuzzyInteger operator %(FuzzyInteger num, FuzzyInteger number)
		{
			return new FuzzyInteger(num.Number % number.Number, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}

		///<summary>Allows a FuzzyInteger to be incremented by one</summary>
		public static FuzzyInteger operator ++(FuzzyInteger num)
		{
			// Returns a new instance rather than changing num, so x++ rebinds x to a fresh object.
			return new FuzzyInteger(num.Number + 1, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}
		
		///<summary>Allows a FuzzyInteger to be decremented by one</summary>
		public static FuzzyInteger operator --(FuzzyInteger num)
		{
			return new FuzzyInteger(num.Number - 1, num.IsGreaterThan, num.IsLessThan, num.IsEqual);
		}

		///<summary>Allows a FuzzyInteger to be used in an is equal comparison with an integer</summary>
		public static bool operator ==(FuzzyInteger num, int number)
		{			
			// Compares values only; the flags play no part. A null num throws
			// NullReferenceException.
			if(num.Number == number)
				return true;
			else
				return false;
		}
		
		///<summary>Allows a FuzzyInteger to be used in an is equal comparison with another FuzzyInteger</summary>
		public static bool operator ==(FuzzyInteger num, FuzzyInteger number)
		{	
			// The casts to object avoid calling this operator again; two nulls are equal and
			// one null is not.
			if((object)num == null || (object)number == null)
				return (object)num == (object)number;
			if(num.Number == number.Number)
				return true;
			else
				return false;
		}

		///<summary>Allows a FuzzyInteger to be used in an is not equal comparison with an integer</summary>
		public static bool operator !=(FuzzyInteger num, int number)
		{			
			if(num.Number != number)
				return true;
			else
				return false;
		}
		
		///<summary>Allows a FuzzyInteger to be used in an is not equal comparison with an FuzzyInteger</summary>
		public static bool operator !=(FuzzyInteger num, FuzzyInteger number)
		{	
			if((object)num == null || (object)number == null)
				return (object)num != (object)number;
			// Always the inverse of ==, since both compare Number alone.
			if(num.Number != number.Number)
				return true;
			else
				return false;
		}

		///<summary>Allows a FuzzyInteger to be used in an is greater than comparison with an integer</summary>
		public static bool operator >(FuzzyInteger num, int number)
		{			
			if(num.Number > number)
				return true;
			else
				return false;
		}
		
		///<summary>Allows a FuzzyInteger to be used in an is greater than comparison with another FuzzyInteger</summary>
		public static bool operator >(FuzzyInteger num, FuzzyInteger number)
		{	
			// Ordering uses Number only, so two instances with different flags but equal values
			// are neither greater nor less.
			if(num.Number > number.Number)
				return true;
			else
				return false;
		}

		///<summary>Allows a FuzzyInteger to be used in an is less than comparison with an integer</summary>
		public static bool operator <(FuzzyInteger num, int number)
		{			
			if(num.Number < number)
				return true;
			else
				return false;
		}
		
		///<summary>Allows a FuzzyInteger to be used in an is less than comparison with another FuzzyInteger</summary>
		public static bool operator <(FuzzyInteger num, FuzzyInteger number)
		{	
			if(num.Number < number.Number)
				return true;
			else
				return false;
		}

		///<summary>Allows a FuzzyInteger to be used in an is greater than or equal comparison with an integer</summary>
		public static bool operator >=(FuzzyInteger num, int number)
		{			
			if(num.Number >= number)
				return true;
			else
				return false;
		}
		
		///<summary>Allows a FuzzyInteger to be used in an is greater than or equal comparison with another FuzzyInteger</summary>
		public static bool operator >=(FuzzyInteger num, FuzzyInteger number)
		{	
			if(num.Number >= number.Number)
				return true;
			else
				return false;
		}

		///<summary>Allows a FuzzyInteger to be used in an is less than or equal comparison with an integer</summary>
		public static bool operator <=(FuzzyInteger num, int number)
		{			
			if(num.Number <= number)
				return true;
			else
				return false;
		}
		
		///<summary>Allows a FuzzyInteger to be used in an is less than or equal comparison with an FuzzyInteger</summary>
		public static bool operator <=(FuzzyInteger num, FuzzyInteger number)
		{	
			if(num.Number <= number.Number)
				return true;
			else
				return false;
		}

		///<summary>Overridden object method: Returns a Boolean value saying whether the object is equal to another object</summary>
		public override bool Equals(System.Object obj)
		{
			// Equals uses reference identity, so two instances that are == by value can still be
			// unequal here and in hash collections.
			return base.Equals (obj);
		}

		///<summary>Overridden object method: Returns the hash code of the FuzzyInteger type</summary>
		public override int GetHashCode()
		{
			// The hash is identity based, which matches Equals but not the value-based ==.
			return base.GetHashCode ();
		}

		///<summary>Overridden object method: Returns a string containing the name of the type and the values of the properties</summary>
		public override string ToString()
		{
			// base.ToString() gives the type name, not the number, so Number is absent from this
			// text.
			return base.ToString() + ", IsGreaterThan :- " + IsGreaterThan.ToString()
							+ ", IsLessThan :- " + IsLessThan.ToString() + ", IsEqual :- " 
							+ IsEqual.ToString();
		}
	}
}
