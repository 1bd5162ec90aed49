/*
 * Checks fuzzy numbers. Membership is graded from the value's position in the Minimum–Maximum
 * range. Arithmetic keeps the left range and grades the result again. Equality is field-based, and
 * Save/Load round trip through XML. Paragraph-set queries pick elements by membership. RoundTrip
 * is shared with the decision tests.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Xunit;

namespace Fuzzy_Logic_Library.Tests
{
	public class FuzzyNumberTests
	{
		/// <summary>
		/// The writer is disposed, which flushes it, before the text is read back.
		/// </summary>
		internal static void RoundTrip(Action<XmlWriter> save, Action<XmlReader> load)
		{
			StringBuilder text = new StringBuilder();
			using (XmlWriter writer = XmlWriter.Create(text))
				save(writer);
			using (XmlReader reader = XmlReader.Create(new StringReader(text.ToString())))
				load(reader);
		}

		/// <summary>
		/// On the range 0 to 8, membership rises with the value. The midpoint 4 gives 1, values
		/// above it exceed 1, the top value 8 gives 1.87 rather than 2, and 9, outside the range,
		/// gives 0.
		/// </summary>
		[Theory]
		[InlineData(0, 0)]
		[InlineData(9, 0)]
		[InlineData(0.5, 0.12)]
		[InlineData(1, 0.25)]
		[InlineData(1.5, 0.37)]
		[InlineData(2, 0.5)]
		[InlineData(2.5, 0.63)]
		[InlineData(3, 0.75)]
		[InlineData(3.5, 0.87)]
		[InlineData(4, 1)]
		[InlineData(4.5, 1.12)]
		[InlineData(5, 1.25)]
		[InlineData(5.5, 1.37)]
		[InlineData(6, 1.5)]
		[InlineData(6.5, 1.63)]
		[InlineData(7, 1.75)]
		[InlineData(8, 1.87)]
		public void MembershipIsGradedBySliceOfTheRange(double number, double membership)
		{
			Assert.Equal(membership, new FuzzyNumber(number, 0, 8).Membership);
		}

		[Fact]
		public void ConstructorsSetTheRangeBeforeGrading()
		{
			// With only a range, the number is set to the midpoint, 20, which grades as 1.
			FuzzyNumber middle = new FuzzyNumber(10, 30);
			Assert.Equal(20, middle.Number);
			Assert.Equal(1, middle.Membership);

			// A name and a single value give the range value ± 10: -5 to 15.
			FuzzyNumber around = new FuzzyNumber("around", 5);
			Assert.Equal(-5, around.Minimum);
			Assert.Equal(15, around.Maximum);
			Assert.Equal(1, around.Membership);

			// The trailing true doubles Maximum from 4 to 8. 6 then grades as 1.5, matching the 0
			// to 8 table.
			FuzzyNumber doubled = new FuzzyNumber("doubled", 6, 0, 4, true);
			Assert.Equal(8, doubled.Maximum);
			Assert.Equal(1.5, doubled.Membership);
			Assert.Equal(0.75, new FuzzyNumber("named", 3, 0, 8).Membership);

			// On 100 to 110, the grades follow the same pattern, with the midpoint 105 at 1.
			double[] numbers = { 101, 102.5, 104, 105, 106.25, 109 };
			double[] memberships = { 0.12, 0.5, 0.87, 1, 1.25, 1.87 };
			for (int i = 0; i < numbers.Length; i++)
				Assert.Equal(memberships[i], new FuzzyNumber("n", numbers[i], 100, 110).Membership);
		}

		[Fact]
		public void ArithmeticKeepsTheLeftRangeAndRegrades()
		{
			FuzzyNumber two = new FuzzyNumber("two", 2, 0, 8);
			FuzzyNumber wide = new FuzzyNumber(1, 0, 100);

			// The result keeps two's range of 0 to 8, not 0 to 100, so 3 grades as 0.75.
			FuzzyNumber sum = two + wide;
			Assert.Equal(3, sum.Number);
			Assert.Equal(8, sum.Maximum);
			Assert.Equal(0.75, sum.Membership);
			Assert.Equal(1, (two + 2).Membership);
			Assert.Equal(0.25, (two - 1).Membership);
			Assert.Equal(0.25, (two - wide).Membership);
			Assert.Equal(1.5, (two * 3).Membership);
			Assert.Equal(0, (two * 0).Number);
			Assert.Equal(8, (two * 0).Maximum);
			Assert.Equal(0, (two * new FuzzyNumber(0, 0, 100)).Number);
			Assert.Equal(0.75, (new FuzzyNumber(6, 0, 8) / 2).Membership);
			Assert.Equal(1, (new FuzzyNumber(8, 0, 8) / new FuzzyNumber(2, 0, 100)).Membership);
			Assert.Equal(3, (new FuzzyNumber(7, 0, 8) % 4).Number);
			Assert.Equal(1, (new FuzzyNumber(7, 0, 8) % new FuzzyNumber(3, 0, 8)).Number);

			// Dividing or taking a remainder by zero leaves the value unchanged: 8 stays 8 and 7
			// stays 7.
			Assert.Equal(8, (new FuzzyNumber(8, 0, 16) / 0).Number);
			Assert.Equal(0, (new FuzzyNumber(0, 0, 8) / 4).Number);
			Assert.Equal(7, (new FuzzyNumber(7, 0, 8) % 0).Number);
		}

		[Fact]
		public void EqualityComparesFieldsAndHandlesNull()
		{
			FuzzyNumber one = new FuzzyNumber("one", 3, 0, 8);
			FuzzyNumber same = new FuzzyNumber("one", 3, 0, 8);
			FuzzyNumber renamed = new FuzzyNumber("renamed", 3, 0, 8);
			FuzzyBasic none = null;

			// == and Equals include the name. IsEqual compares only the value, so renamed matches
			// and 5 does not.
			Assert.True(one == same);
			Assert.False(one != same);
			Assert.True(one.Equals(same));
			Assert.False(one == renamed);
			Assert.True(one != renamed);
			Assert.False(one.Equals(renamed));
			Assert.True(one.IsEqual(renamed));
			Assert.False(one.IsEqual(new FuzzyNumber("one", 5, 0, 8)));

			Assert.False(one == none);
			Assert.False(none == one);
			Assert.True(one != none);
			Assert.True(none == null);
			Assert.False(none != null);
			Assert.False(one.Equals(null));
			// A decision and a number with the same name are not equal.
			Assert.False(new FuzzyDecision("one").Equals(new FuzzyNumber("one", 0)));
		}

		[Fact]
		public void SaveAndLoadRoundTrip()
		{
			FuzzyNumber saved = new FuzzyNumber("age", 6, 0, 8);
			saved.ID = 3;
			FuzzyNumber loaded = new FuzzyNumber();
			RoundTrip(saved.Save, loaded.Load);
			Assert.True(saved == loaded);

			FuzzyNumber untouched = new FuzzyNumber("kept", 3, 0, 8);
			// Loading XML that holds another element leaves the name and value as they were.
			RoundTrip(writer => writer.WriteElementString("Other", "1"), untouched.Load);
			Assert.Equal("kept", untouched.Name);
			Assert.Equal(3, untouched.Number);
		}

		[Fact]
		public void SetQueriesFindMemberships()
		{
			FuzzyParagraphSet set = new FuzzyParagraphSet("Ages");
			FuzzyNumber near = new FuzzyNumber(3, 0, 8);
			FuzzyNumber above = new FuzzyNumber(6, 0, 8);
			set.Add(new FuzzyNumber(2, 0, 8));
			set.Add(near);
			set.Add(above);

			// 2, 3 and 6 grade as 0.5, 0.75 and 1.5, and none is exactly 1. The best value is 3,
			// whose 0.75 lies closest to 1. The highest is 6.
			Assert.False(set.IsCompleteMembership());
			Assert.Null(set.GetCompleteMembership());
			Assert.Same(near, set.GetBestMembershipValue());
			Assert.Same(above, set.GetHighestBestMembershipValue());

			FuzzyNumber peak = new FuzzyNumber("peak", 4, 0, 8);
			set.Add(peak);
			Assert.True(set.IsCompleteMembership());
			Assert.Same(peak, set.GetCompleteMembership());
			// IsInSet matches by value alone, so a different name still counts.
			Assert.True(set.IsInSet(new FuzzyNumber("other name", 3, 0, 8)));
			Assert.False(set.IsInSet(new FuzzyNumber(5, 0, 8)));
			Assert.Contains("Name = Ages", set.FuzzyPrintOut);
			Assert.Contains(peak.ToString(), set.FuzzyPrintOut);

			FuzzyParagraphSet upper = new FuzzyParagraphSet();
			FuzzyNumber first = new FuzzyNumber(5, 0, 8);
			FuzzyNumber highest = new FuzzyNumber(7, 0, 8);
			upper.Add(first);
			upper.Add(highest);
			// 5 and 7 grade as 1.25 and 1.75. 5 is nearer 1 and 7 is highest.
			Assert.Same(first, upper.GetBestMembershipValue());
			Assert.Same(highest, upper.GetHighestBestMembershipValue());

			FuzzyParagraphSet lower = new FuzzyParagraphSet();
			lower.Add(near);
			lower.Add(new FuzzyNumber(2, 0, 8));
			Assert.Same(near, lower.GetHighestBestMembershipValue());
		}
	}
}
