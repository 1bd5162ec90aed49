/*
 * Runs a small command-line vote count on the fuzzy decision library. Each distinct argument
 * becomes one valid decision in a set, and every occurrence of it adds one to that decision's
 * tally. The set's Compare picks the winner. The decision names are then written as XML through
 * the reader/writer and read back to count them. The library methods return true on failure, so
 * each true result prints Error and exits with 1.
 */
using System;
using System.IO;
using Fuzzy_Logic_Library;

// Tallies the votes given as arguments, prints the winner and writes the choices to a decider file.
class Program
{
	static int Main(string[] args)
	{
		if (args.Length == 0)
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- VOTE [VOTE ...]");
			return 1;
		}

		FuzzyDecisionSet votes = new FuzzyDecisionSet("Votes");
		foreach (string vote in args)
		{
			// Only an unseen name gets a new decision, so repeated votes share one entry. For
			// example, "a b a" gives a: 2 and b: 1.
			if (votes.GetDecisionByName(vote) == null)
				votes.AddDecision(new FuzzyDecision(vote, true));
			votes.IncrementByName(vote);
		}
		for (int i = 0; i < votes.Count; i++)
			Console.WriteLine(votes.GetName(i) + ": " + votes.GetNumberAt(i));

		FuzzyDecision winner = votes.Compare();
		Console.WriteLine("winner: " + (winner == null ? "none" : winner.Name));

		FuzzyDeciderReaderWriter decider = new FuzzyDeciderReaderWriter(Path.Combine(Path.GetTempPath(), "Votes"));
		// The open call returns true when it fails, so true takes the error path.
		if (decider.OpenFileForWriting(true))
		{
			Console.Error.WriteLine(decider.Error);
			return 1;
		}
		// Sections must be closed in reverse order before EndXmlDocument and CloseWriter; only
		// then is the file complete to read back.
		decider.StartXmlSection("Decider");
		decider.StartXmlSection("PossibleDecisions");
		for (int i = 0; i < votes.Count; i++)
			decider.WriteXmlElement("Decision", votes.GetName(i));
		decider.EndXmlSection();
		decider.EndXmlSection();
		decider.EndXmlDocument();
		decider.CloseWriter();

		int count;
		// Because of short-circuit evaluation, GetDecisionCount runs only if the file opened, and
		// the count comes from the file on disk.
		if (decider.OpenFileForReading() || decider.GetDecisionCount(out count))
		{
			Console.Error.WriteLine(decider.Error);
			return 1;
		}
		decider.CloseReader();
		Console.WriteLine("decisions in file: " + count);
		return 0;
	}
}
