/*
 * Checks the decider file reader/writer against real files in a fresh temporary folder. A helper
 * writes a Decider document with a Title and a list of decisions. The tests then reopen the file
 * to count and read elements, and check that a missing file is reported through IsError and Error.
 * Open, read and count calls return false on success.
 */
using System;
using System.IO;
using Xunit;

namespace Fuzzy_Logic_Library.Tests
{
	public class FuzzyDeciderReaderWriterTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so every test gets its own folder, and
		/// Dispose deletes it recursively.
		/// </summary>
		readonly string folder = Directory.CreateTempSubdirectory("fuzzy").FullName;

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// The Title element comes before PossibleDecisions. The read tests rely on this order.
		/// </summary>
		static void Write(FuzzyDeciderReaderWriter decider, bool truncate, params string[] choices)
		{
			Assert.False(decider.OpenFileForWriting(truncate));
			decider.StartXmlSection("Decider");
			decider.WriteXmlElement("Title", "Weather");
			decider.StartXmlSection("PossibleDecisions");
			foreach (string choice in choices)
				decider.WriteXmlElement("Decision", choice);
			decider.EndXmlSection();
			decider.EndXmlSection();
			decider.EndXmlDocument();
			decider.CloseWriter();
		}

		[Fact]
		public void WrittenFileIsCountedAndRead()
		{
			FuzzyDeciderReaderWriter decider = new FuzzyDeciderReaderWriter(Path.Combine(folder, "Weather.xml"));
			Write(decider, true, "sun", "rain", "fog");
			// The path passed in is not the file written: "Weather.xml" produces
			// WeatherDecider.xml in the same folder.
			Assert.True(File.Exists(Path.Combine(folder, "WeatherDecider.xml")));

			Assert.False(decider.OpenFileForReading());
			int count;
			Assert.False(decider.GetDecisionCount(out count));
			Assert.Equal(3, count);
			string value;
			Assert.False(decider.ReadXmlElement("Decision", out value));
			Assert.Equal("sun", value);
			Assert.False(decider.ReadXmlElement("Decision", out value));
			Assert.Equal("rain", value);
			// Reading moves forward only. Title lies behind the decisions already read, so this
			// read fails and sets IsError. ReadXmlElementFromBeginning starts over and finds it.
			Assert.True(decider.ReadXmlElement("Title", out value));
			Assert.True(decider.IsError);
			Assert.False(decider.ReadXmlElementFromBeginning("Title", out value));
			Assert.Equal("Weather", value);
			decider.CloseReader();

			// Even with truncate false, the count afterwards is 1, not 4. The rewritten file holds
			// only "snow".
			Write(decider, false, "snow");
			Assert.False(decider.OpenFileForReading());
			Assert.False(decider.GetDecisionCount(out count));
			Assert.Equal(1, count);
			decider.CloseReader();
		}

		[Fact]
		public void MissingFileIsReportedInError()
		{
			FuzzyDeciderReaderWriter decider = new FuzzyDeciderReaderWriter(Path.Combine(folder, "Missing"));
			Assert.True(decider.OpenFileForReading());
			Assert.True(decider.IsError);
			Assert.Contains("MissingDecider.xml", decider.Error);
		}
	}
}
