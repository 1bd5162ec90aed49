/*
 * Extends FuzzyBasic with constructors that set Number, Minimum, Maximum, Membership and Name in
 * several combinations, plus arithmetic operators. Each operator builds a new FuzzyNumber whose
 * Number is the result and whose range is the left operand's, then recomputes membership with
 * SetMembership. Neither operand is changed.
 */
namespace Fuzzy_Logic_Library
{
	public class FuzzyNumber : FuzzyBasic
	{
		public FuzzyNumber ( ) : base ( )
		{
		}
		
		public FuzzyNumber ( double number )
		{
			this.Number = number;
		}
		
		/// <summary>
		/// Copies six properties one by one. Membership is copied as stored, not recomputed.
		/// </summary>
		public FuzzyNumber ( FuzzyNumber fuzzy )
		{
			this.ID = fuzzy.ID;
			this.Maximum = fuzzy.Maximum;
			this.Membership = fuzzy.Membership;
			this.Minimum = fuzzy.Minimum;
			this.Name = fuzzy.Name;
			this.Number = fuzzy.Number;
		}
		
		/// <summary>
		/// Number becomes the midpoint of the range, and Membership is set to 1 without calling
		/// SetMembership. For example, the range 2 to 10 gives Number 6.
		/// </summary>
		public FuzzyNumber ( double rangeLow, double rangeHigh )
		{
			Minimum = rangeLow;
			Maximum = rangeHigh;
			Number = rangeLow + (( rangeHigh - rangeLow ) / 2 );
			Membership = 1;
		}
		
		public FuzzyNumber ( double number, double rangeLow, double rangeHigh )
		{
			Minimum = rangeLow;
			Maximum = rangeHigh;
			Number = number;
			Membership = 0;
			SetMembership ( );
		}
		
		/// <summary>
		/// The range is number plus or minus 10, so 5 gives -5 to 15. Membership is computed before
		/// Name is set.
		/// </summary>
		public FuzzyNumber ( string name, double number ) : base ( )
		{
			Minimum = number - 10;
			Maximum = number + 10;
			Number = number;
			SetMembership ( );
			Name = name;
		}
		
		public FuzzyNumber ( string name, double number, double rangeLow, double rangeHigh )
		{
			Minimum = rangeLow;
			Maximum = rangeHigh;
			Number = number;
			SetMembership ( );
			Name = name;
		}
		
		public FuzzyNumber ( string name, double rangeLow, double rangeHigh )
		{
			Minimum = rangeLow;
			Maximum = rangeHigh;
			Number = rangeLow + ( ( rangeHigh - rangeLow ) / 2 );
			Membership = 1;
			Name = name;
		}
		
		/// <summary>
		/// With bUseMaxAsComplete the upper bound is doubled, so rangeHigh 10 gives Maximum 20.
		/// Minimum is not affected.
		/// </summary>
		public FuzzyNumber ( string name, double number, double rangeLow, double rangeHigh, bool bUseMaxAsComplete )
		{
			Minimum = rangeLow;
			if ( bUseMaxAsComplete )
				Maximum = rangeHigh + rangeHigh;
			else
				Maximum = rangeHigh;
			Number = number;
			Membership = 0;
			Name = name;
			
			SetMembership ( );
		}

		/// <summary>
		/// Appends Number, Minimum, Maximum and Membership to whatever FuzzyBasic's ToString
		/// returns.
		/// </summary>
		public override string ToString ( )
		{
			return base.ToString ( ) + ", Number = " + this.Number + ", Minimum = " + this.Minimum + ", Maximum = " + this.Maximum + ", Membership = " + this.Membership;
		}

		public static FuzzyNumber operator + (FuzzyNumber num, double number)
		{
			FuzzyNumber	temp = new FuzzyNumber(num.Number + number, num.Minimum, num.Maximum);
			temp.SetMembership();
			return temp;
		}

		/// <summary>
		/// Only the right operand's Number is used; its range and membership are ignored. So a + b
		/// and b + a can end up with different ranges.
		/// </summary>
		public static FuzzyNumber operator + (FuzzyNumber num, FuzzyNumber number)
		{
			FuzzyNumber	temp = new FuzzyNumber(num.Number + number.Number, num.Minimum, num.Maximum);
			temp.SetMembership();
			return temp;
		}

		public static FuzzyNumber operator - (FuzzyNumber num, double number)
		{
			FuzzyNumber	temp = new FuzzyNumber(num.Number - number, num.Minimum, num.Maximum);
			temp.SetMembership();
			return temp;
		}

		public static FuzzyNumber operator - (FuzzyNumber num, FuzzyNumber number)
		{
			FuzzyNumber	temp = new FuzzyNumber(num.Number - number.Number, num.Minimum, num.Maximum);
			temp.SetMembership();
			return temp;
		}

		/// <summary>
		/// A zero on either side returns Number 0 directly, still within the left operand's range.
		/// </summary>
		public static FuzzyNumber operator * (FuzzyNumber num, double number)
		{
			if (num.Number == 0 || number == 0)
			{
				FuzzyNumber	temp = new FuzzyNumber(0, num.Minimum, num.Maximum);
				temp.SetMembership();
				return temp;
			}

			FuzzyNumber	temptwo = new FuzzyNumber(num.Number * number, num.Minimum, num.Maximum);
			temptwo.SetMembership();
			return temptwo;
		}

		public static FuzzyNumber operator * (FuzzyNumber num, FuzzyNumber number)
		{
			if (num.Number == 0 || number.Number == 0)
			{
				FuzzyNumber	temp = new FuzzyNumber(0, num.Minimum, num.Maximum);
				temp.SetMembership();
				return temp;
			}

			FuzzyNumber	temptwo = new FuzzyNumber(num.Number * number.Number, num.Minimum, num.Maximum);
			temptwo.SetMembership();
			return temptwo;
		}

		/// <summary>
		/// When either value is zero, the left Number comes back unchanged. So 8 divided by 0 gives
		/// 8 rather than an exception or infinity, and 0 divided by anything gives 0.
		/// </summary>
		public static FuzzyNumber operator / (FuzzyNumber num, double number)
		{
			if (num.Number == 0 || number == 0)
			{
				FuzzyNumber	temp = new FuzzyNumber(num.Number, num.Minimum, num.Maximum);
				temp.SetMembership();
				return temp;
			}

			FuzzyNumber	temptwo = new FuzzyNumber(num.Number / number, num.Minimum, num.Maximum);
			temptwo.SetMembership();
			return temptwo;
		}

		public static FuzzyNumber operator / (FuzzyNumber num, FuzzyNumber number)
		{
			if (num.Number == 0 || number.Number == 0)
			{
				FuzzyNumber	temp = new FuzzyNumber(num.Number, num.Minimum, num.Maximum);
				temp.SetMembership();
				return temp;
			}

			FuzzyNumber	temptwo = new FuzzyNumber(num.Number / number.Number, num.Minimum, num.Maximum);
			temptwo.SetMembership();
			return temptwo;
		}

		/// <summary>
		/// Follows the same zero rule as division, so 8 % 0 gives 8.
		/// </summary>
		public static FuzzyNumber operator % (FuzzyNumber num, double number)
		{
			if (num.Number == 0 || number == 0)
			{
				FuzzyNumber	temp = new FuzzyNumber(num.Number, num.Minimum, num.Maximum);
				temp.SetMembership();
				return temp;
			}

			FuzzyNumber	temptwo = new FuzzyNumber(num.Number % number, num.Minimum, num.Maximum);
			temptwo.SetMembership();
			return temptwo;
		}

		public static FuzzyNumber operator % (FuzzyNumber num, FuzzyNumber number)
		{
			if (num.Number == 0 || number.Number == 0)
			{
				FuzzyNumber	temp = new FuzzyNumber(num.Number, num.Minimum, num.Maximum);
				temp.SetMembership();
				return temp;
			}

			FuzzyNumber	temptwo = new FuzzyNumber(num.Number % number.Number, num.Minimum, num.Maximum);
			temptwo.SetMembership();
			return temptwo;
		}		
	}
}
