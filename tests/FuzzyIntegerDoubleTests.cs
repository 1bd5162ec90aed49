/*
 * Checks the integer and double fuzzy wrappers. Arithmetic works on the values and keeps the left
 * operand's three flags. Comparisons accept plain numbers, the other wrapper type, and null on
 * either side.
 */
using Xunit;

namespace Fuzzy_Logic_Library.Tests
{
	public class FuzzyIntegerDoubleTests
	{
		[Fact]
		public void IntegerArithmeticCarriesLeftFlagsAndComparesValues()
		{
			// The flags are passed in the order IsGreaterThan, IsLessThan, IsEqual, as the sums
			// below show.
			FuzzyInteger seven = new FuzzyInteger(7, true, false, true);
			FuzzyInteger two = new FuzzyInteger(2, false, true, false);

			FuzzyInteger sum = seven + two;
			Assert.Equal(9, sum.Number);
			Assert.True(sum.IsGreaterThan);
			Assert.False(sum.IsLessThan);
			Assert.True(sum.IsEqual);
			// With two on the left, the result carries two's flags, so IsLessThan is true.
			Assert.True((two + seven).IsLessThan);
			Assert.Equal(5, (seven - 2).Number);
			Assert.Equal(14, (seven * two).Number);
			// Integer division truncates: 7 / 2 = 3.
			Assert.Equal(3, (seven / 2).Number);
			Assert.Equal(1, (seven % two).Number);
			// ++ changes the value but keeps the flags.
			seven++;
			Assert.Equal(8, seven.Number);
			Assert.True(seven.IsEqual);

			Assert.True(seven == 8);
			Assert.True(seven != 7);
			Assert.True(seven == new FuzzyInteger(8));
			Assert.True(seven > two);
			Assert.True(two < 3);
			Assert.True(two >= new FuzzyInteger(2));
			// seven is now 8, so 8 <= 7 is false.
			Assert.False(seven <= 7);

			FuzzyInteger none = null;
			Assert.False(seven == null);
			Assert.True(seven != null);
			Assert.True(none == null);
			Assert.False(none != null);
		}

		[Fact]
		public void DoubleArithmeticCarriesLeftFlagsAndComparesValues()
		{
			FuzzyDouble half = new FuzzyDouble(2.5, true, false, true);

			FuzzyDouble sum = half + 1;
			Assert.Equal(3.5, sum.Number);
			Assert.True(sum.IsGreaterThan);
			Assert.True(sum.IsEqual);
			Assert.Equal(1.5, (half - new FuzzyInteger(1)).Number);
			Assert.Equal(5, (half * new FuzzyDouble(2)).Number);
			// 2.5 / 2 = 1.25, and 2.5 % 2 = 0.5.
			Assert.Equal(1.25, (half / 2).Number);
			Assert.Equal(0.5, (half % new FuzzyInteger(2)).Number);

			Assert.True(half > 2);
			Assert.True(half < new FuzzyDouble(3));
			Assert.True(half == new FuzzyDouble(2.5));
			Assert.False(half == (FuzzyDouble) null);
			Assert.True(half != null);
			FuzzyDouble none = null;
			Assert.True(none == null);
			Assert.False(none != null);
			Assert.True(half != 2);
			Assert.True(half >= 2);
		}
	}
}
