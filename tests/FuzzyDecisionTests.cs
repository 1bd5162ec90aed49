/*
 * Tests decisions, decision sets and set collections. They cover tallying by name and by index,
 * choosing winners and losers with validity taken into account, and validation. They also cover
 * Compare, which can change state: it marks entries invalid or removes sets. Save/Load round trips
 * are checked through XML. Two helpers build sets: Tallied gives one valid entry per tally, and
 * Scored gives a single-entry set whose own Decision carries the score.
 */
using Xunit;

namespace Fuzzy_Logic_Library.Tests
{
	public class FuzzyDecisionTests
	{
		/// <summary>
		/// Entries are named choice0, choice1 and so on, and the (int) cast drops fractions. Tests
		/// that need values such as 1.5 set Number directly afterwards.
		/// </summary>
		static FuzzyDecisionSet Tallied(params double[] tallies)
		{
			FuzzyDecisionSet set = new FuzzyDecisionSet("Tallies");
			for (int i = 0; i < tallies.Length; i++)
			{
				set.AddDecision("choice" + i, true);
				set.AddAt(i, (int) tallies[i]);
			}
			return set;
		}

		static FuzzyDecisionSet Scored(string name, double score, bool valid)
		{
			FuzzyDecisionSet set = new FuzzyDecisionSet(name);
			set.AddDecision(name, valid);
			set.Decision.Number = score;
			return set;
		}

		[Fact]
		public void DecisionTalliesComparesAndRoundTrips()
		{
			FuzzyDecision sun = new FuzzyDecision("sun", true);
			sun.IncrementDecision();
			sun.IncrementDecision();
			sun.DecrementDecision();
			sun.AddToDecision(5);
			sun.SubtractFromDecision(3);
			// The tally is 0 + 1 + 1 - 1 + 5 - 3 = 3.
			Assert.Equal(3, sun.Number);

			FuzzyDecision rain = new FuzzyDecision("rain");
			rain.AddToDecision(9);
			FuzzyDecision fog = new FuzzyDecision("fog", true);
			fog.AddToDecision(5);
			// rain is invalid, so sun wins despite 3 < 9, whichever side calls. Against null, a
			// valid decision returns itself and an invalid one returns null.
			Assert.Equal("sun", sun.Compare(rain).Name);
			Assert.Equal("sun", rain.Compare(sun).Name);
			Assert.Equal("sun", sun.Compare(null).Name);
			Assert.Null(rain.Compare(null));
			Assert.Equal("fog", sun.Compare(fog).Name);
			Assert.Equal("fog", fog.Compare(sun).Name);
			// The result equals fog in content but is a different object.
			Assert.NotSame(fog, fog.Compare(sun));

			FuzzyDecision loaded = new FuzzyDecision();
			FuzzyNumberTests.RoundTrip(sun.Save, loaded.Load);
			// == compares contents, including validity: rain's false IsValid survives the round
			// trip.
			Assert.True(loaded == sun);
			FuzzyNumberTests.RoundTrip(rain.Save, loaded.Load);
			Assert.True(loaded == rain);
			Assert.False(loaded.IsValid);

			sun.ZeroNumber();
			Assert.Equal(0, sun.Number);
			Assert.False(new FuzzyDecision("x", false).IsValid);
		}

		[Fact]
		public void WinningAndLosingDecisionsWeighEveryEntry()
		{
			Assert.Equal(5, Tallied(5, 2, 1).WinningDecision().Number);
			Assert.Equal(5, Tallied(5, 2, 1).WinningValidDecision().Number);
			Assert.Equal(1, Tallied(1, 5, 3).LosingDecision().Number);
			Assert.Equal(1, Tallied(1, 5, 3).LosingValidDecision().Number);

			FuzzyDecisionSet winners = Tallied(9, 1, 4, 6);
			winners.SetIsValidAt(0, false);
			// The invalid 9 is skipped, so the highest valid tally is 6. In the losers set, the
			// invalid 0 is skipped, leaving 2.
			Assert.Equal(6, winners.WinningValidDecision().Number);
			FuzzyDecisionSet losers = Tallied(0, 3, 2);
			losers.SetIsValidAt(0, false);
			Assert.Equal(2, losers.LosingValidDecision().Number);

			FuzzyDecisionSet ties = Tallied(3, 7, 7, 3);
			// On ties, the first entry with the top or bottom tally is returned: index 1 wins and
			// index 0 loses.
			Assert.Same(ties[1], ties.WinningDecision());
			Assert.Same(ties[0], ties.LosingDecision());
			FuzzyDecisionSet none = Tallied(3, 5);
			none.SetIsValidAt(0, false);
			none.SetIsValidAt(1, false);
			// With no valid entries, both valid-only searches return the first entry.
			Assert.Same(none[0], none.WinningValidDecision());
			Assert.Same(none[0], none.LosingValidDecision());
		}

		[Fact]
		public void SetOperationsByNameAndIndex()
		{
			FuzzyDecisionSet set = new FuzzyDecisionSet("Weather");
			set.AddDecision("sun", true);
			set.AddDecision("rain", true);
			set.AddDecision("fog");

			Assert.True(set.IncrementByName("sun"));
			Assert.False(set.IncrementByName("snow"));
			Assert.True(set.IncrementAt(1));
			Assert.False(set.IncrementAt(3));
			Assert.True(set.AddByName("sun", 4));
			Assert.False(set.AddAt(3, 4));
			Assert.True(set.AddAt(1, 2));
			Assert.True(set.SubtractByName("sun", 1));
			Assert.True(set.SubtractAt(1, 1));
			Assert.True(set.DecrementByName("sun"));
			Assert.True(set.DecrementAt(1));
			// sun: 1 + 4 - 1 - 1 = 3. rain: 1 + 2 - 1 - 1 = 1. Unknown names and index 3 give
			// false, 0 or null rather than throwing.
			Assert.Equal(3, set.GetNumberByName("sun"));
			Assert.Equal(1, set.GetNumberAt(1));
			Assert.Equal(0, set.GetNumberByName("snow"));
			Assert.Equal(0, set.GetNumberAt(3));

			Assert.True(set.ZeroNumberAt(1));
			Assert.True(set.ZeroNumberByName("sun"));
			Assert.Equal(0, set.GetNumberByName("sun") + set.GetNumberAt(1));

			Assert.False(set.GetValidByName("fog"));
			Assert.True(set.SetIsValidByName("fog", true));
			Assert.False(set.SetIsValidAt(3, true));
			Assert.True(set.SetIsValidAt(0, false));
			Assert.True(set.IsValidByName("fog"));
			Assert.False(set.IsValidByName("snow"));
			Assert.False(set.GetValidAt(0));
			Assert.False(set.GetValidAt(3));
			Assert.Same(set.GetDecisionAt(2), set.GetDecisionByName("fog"));
			Assert.Null(set.GetDecisionAt(3));
			Assert.Null(set.GetDecisionByName("snow"));
			Assert.Equal("rain", set.GetName(1));
			Assert.Null(set.GetName(3));
		}

		[Fact]
		public void ValidateFollowsTheEntries()
		{
			FuzzyDecisionSet set = new FuzzyDecisionSet();
			// An empty set, or a set with an invalid entry, fails Validate. The result is copied
			// into IsValid and Decision.IsValid.
			Assert.False(set.Validate());

			set.AddDecision("sun");
			Assert.False(set.Validate());
			Assert.False(set.Decision.IsValid);

			set.SetIsValidAt(0, true);
			Assert.True(set.Validate());
			Assert.True(set.IsValid);
			Assert.True(set.Decision.IsValid);
		}

		[Fact]
		public void SetCompareNarrowsToTheTopScore()
		{
			Assert.Null(new FuzzyDecisionSet().Compare());
			FuzzyDecisionSet single = Tallied(0);
			Assert.Same(single[0], single.Compare());
			Assert.Equal("choice1", Tallied(2, 8, 3).Compare().Name);

			// Compare marks every entry below the top score invalid. Here that is 2 and 3, while
			// both 7s stay valid.
			FuzzyDecisionSet tie = Tallied(2, 7, 3, 7);
			FuzzyDecision winner = tie.Compare();
			Assert.Equal(7, winner.Number);
			Assert.False(tie.GetValidAt(0));
			Assert.True(tie.GetValidAt(1));
			Assert.False(tie.GetValidAt(2));
			Assert.True(tie.GetValidAt(3));

			FuzzyDecisionSet fractions = Tallied(0, 0);
			fractions.GetDecisionAt(0).Number = 1.5;
			fractions.GetDecisionAt(1).Number = 2.5;
			Assert.Same(fractions[1], fractions.Compare());
		}

		[Fact]
		public void SetSaveAndLoadRoundTrip()
		{
			FuzzyDecisionSet saved = Tallied(4, 1);
			saved.SetIsValidAt(1, false);
			saved.Decision.Number = 6;
			FuzzyDecisionSet loaded = new FuzzyDecisionSet();
			FuzzyNumberTests.RoundTrip(saved.Save, loaded.Load);

			// The round trip carries the invalid flag of entry 1 and the set's own Decision number
			// 6. Changing one tally afterwards breaks equality.
			Assert.True(saved == loaded);
			Assert.False(saved != loaded);
			loaded.IncrementAt(1);
			Assert.False(saved == loaded);
			Assert.True(saved != loaded);
		}

		[Fact]
		public void CollectionsFindRemoveAndCompare()
		{
			// One collection can hold different set types. RemoveByName drops the matching set.
			FuzzySetCollection sets = new FuzzySetCollection("All");
			FuzzyDecisionSet weather = new FuzzyDecisionSet("weather");
			sets.Add(new FuzzyParagraphSet("text"));
			sets.Add(weather);
			Assert.Same(weather, sets.GetByName("weather"));
			Assert.Null(sets.GetByName("none"));
			sets.RemoveByName("text");
			Assert.Single(sets);
			Assert.Null(sets.GetByName("text"));

			FuzzyDecisionSetCollection collection = new FuzzyDecisionSetCollection("Votes");
			Assert.Null(collection.Compare());
			collection.Add(Scored("low", 2, true));
			collection.Add(Scored("dead", 9, false));
			collection.Add(Scored("top", 7, true));
			collection.Add(Scored("also top", 7, true));
			// "dead" has the highest score but is invalid, so it is ignored. Compare removes "low"
			// and "dead", leaving the two sets that tie at 7.
			Assert.Equal(7, collection.Compare().Decision.Number);
			Assert.Equal(2, collection.Count);
			Assert.Null(collection.GetByName("low"));
			Assert.Null(collection.GetByName("dead"));

			FuzzyDecisionSetCollection pair = new FuzzyDecisionSetCollection();
			pair.Add(Scored("only", 1, true));
			pair.Add(Scored("dead", 5, false));
			Assert.Equal("only", pair.Compare().Name);
			FuzzyDecisionSetCollection invalid = new FuzzyDecisionSetCollection();
			invalid.Add(Scored("dead", 5, false));
			// A collection whose only set is invalid has no winner.
			Assert.Null(invalid.Compare());

			FuzzyDecisionSetCollection fractions = new FuzzyDecisionSetCollection();
			fractions.Add(Scored("half", 2.5, true));
			fractions.Add(Scored("also half", 2.5, true));
			fractions.Add(Scored("low", 1.5, true));
			Assert.Equal(2.5, fractions.Compare().Decision.Number);
		}
	}
}
