/*
 * Checks word matching and text splitting. FuzzyWord.Compare grades a candidate word against its
 * own word and returns null when there is no match. Sentences and paragraphs rebuild their text
 * from the parts they hold.
 */
using Xunit;

namespace Fuzzy_Logic_Library.Tests
{
	public class FuzzyTextTests
	{
		[Fact]
		public void WordCompareGradesMatches()
		{
			FuzzyWord house = new FuzzyWord("house");

			// Plural, possessive and trailing punctuation still match fully. One changed letter
			// gives 0.87, and an added "d" gives 1.87.
			Assert.Equal(1, house.Compare("house").ComparedMembership);
			Assert.Equal(1, house.Compare("houses").ComparedMembership);
			Assert.Equal(1, house.Compare("house's").ComparedMembership);
			Assert.Equal(1, house.Compare("house.").ComparedMembership);
			Assert.Equal(0.87, house.Compare("horse").ComparedMembership);
			Assert.Equal(1.87, house.Compare("housed").ComparedMembership);
			Assert.Null(house.Compare("xyz"));
			// Empty input or punctuation alone is no match.
			Assert.Null(house.Compare(""));
			Assert.Null(house.Compare("."));
			Assert.Equal(1, new FuzzyWord("10:30").Compare("10:30").ComparedMembership);
			Assert.Equal(1, new FuzzyWord("well-known").Compare("well-known,").ComparedMembership);

			// Matching is case-sensitive until LowerCase is set.
			Assert.Null(house.Compare("HOUSE"));
			house.LowerCase = true;
			Assert.Equal(1, house.Compare("HOUSE").ComparedMembership);

			// The second argument sets the range width: Maximum minus Minimum is 6, twice 3.
			FuzzyWord narrow = new FuzzyWord("ab", 3);
			Assert.Equal(192, narrow.Minimum);
			Assert.Equal(198, narrow.Maximum);
		}

		[Fact]
		public void SentenceAndParagraphSplitAndRebuildText()
		{
			FuzzySentence sentence = new FuzzySentence("the cat sat.");
			Assert.Equal("the cat sat.", sentence.Sentence);
			// AddSentence replaces the text rather than appending to it.
			sentence.AddSentence("a dog ran?");
			Assert.Equal("a dog ran?", sentence.Sentence);
			Assert.Equal("hi there", new FuzzySentence("hi there").Sentence);

			FuzzyParagraph paragraph = new FuzzyParagraph("The cat sat. Did it stay? ");
			// The trailing space is dropped, and sentences are rejoined with a single space. A
			// final sentence without closing punctuation is kept.
			Assert.Equal("The cat sat. Did it stay?", paragraph.Paragraph);
			paragraph.AddSentence(new FuzzySentence("Yes."));
			Assert.Equal("The cat sat. Did it stay? Yes.", paragraph.Paragraph);
			Assert.Equal("The cat sat. It stayed", new FuzzyParagraph("The cat sat. It stayed").Paragraph);
		}
	}
}
