using System;
using System.Xml;

namespace Fuzzy_Logic_Library
{
	/// <summary>
	/// A counter for one possible choice; Number is its tally and IsValid marks whether it takes
	/// part in Compare.
	/// </summary>
	public class FuzzyDecision : FuzzyBasic
	{
		private bool bIsValidNumber;
		public bool IsValid
		{
			get
			{
				return bIsValidNumber;
			}
			set
			{
				bIsValidNumber = value;
			}
		}
		public FuzzyDecision():base()
		{
			bIsValidNumber = false; 
		}
		/// <summary>
		/// The copy keeps only Number, Name and validity; ID, range and the stored Membership are
		/// not carried over.
		/// </summary>
		private FuzzyDecision(FuzzyDecision decision)
		{
			Number = decision.Number;
			Name = decision.Name;
			bIsValidNumber = decision.IsValid;
		}
		public FuzzyDecision(String name):this()
		{
			bIsValidNumber = false;
			Name = name;
		}
		public FuzzyDecision(String name, bool isValid):this(name)
		{
			bIsValidNumber = isValid;
		}
		public void IncrementDecision()
		{
			Number += 1; // every decision starts at zero and rises. When the winning 
				// decision is chosen (the highest rise is the winning decision)
				// these deciders can be reset 
		}
		public void DecrementDecision()
		{
			Number -= 1;
		}
		public void AddToDecision(int number)
		{
			Number += number;
		}
		public void SubtractFromDecision(int number)
		{
			Number -= number;
		}
		public void ZeroNumber()
		{
			Number = 0;
		}
		/// <summary>
		/// Returns a copy of the higher tally. An invalid caller always yields the other decision
		/// (null when there is none), and an invalid or null argument yields this one.
		/// </summary>
		public FuzzyDecision Compare(FuzzyDecision decision)
		{
			if(!IsValid)
				return decision == null ? null : new FuzzyDecision(decision);
			else if(decision == null || !decision.IsValid)
				return new FuzzyDecision(this);
			else if (Number > decision.Number)
				return new FuzzyDecision(this);
			else if (Number < decision.Number)
				return new FuzzyDecision(decision);
			else
			{
				if(Number == decision.Number)
				{
					Random rand = new Random();
					// Next(1, 3) returns 1 or 2, so each side wins a tie half the time.
					switch(rand.Next(1, 3))
					{
						case 1:
							return new FuzzyDecision(this);
						case 2:
							return new FuzzyDecision(decision);
						default:
							return new FuzzyDecision(decision);
					}
				}
				return new FuzzyDecision(this);
			}
		}
		#region Xml
		public override void Save(XmlWriter xmlWriter)
		{
			xmlWriter.WriteStartElement("FuzzyDecision");
			// Written as "True" or "False", which Load compares against exactly.
			xmlWriter.WriteElementString("IsValid", IsValid.ToString());
			base.Save(xmlWriter);  // store the base variables ...
			xmlWriter.WriteEndElement();
		}
		public override void Load(XmlReader xmlReader)
		{
			// If no IsValid is found before the end, validity and the base values stay unchanged.
			while(xmlReader.Name != "IsValid")
			{
				xmlReader.Read();
				if(xmlReader.EOF)
					return;
			}
			xmlReader.Read();
			if(xmlReader.Value == "True")
				IsValid = true;
			else
				IsValid = false;
			base.Load(xmlReader); // reads in the base variables ..
		}
		#endregion
		#region OperatorOverides
		public static bool operator ==(FuzzyDecision fuzzyDecisionOne, 
			FuzzyDecision fuzzyDecisionTwo)
		{
			bool isNullExc = false, isOtherNullExc = false;

			try
			{
				// ID is read only to detect a null operand.
				double tempVal = fuzzyDecisionOne.ID;
			}
			catch(System.NullReferenceException)
			{
				/* error is being trapped so that two possibly null decisions can
				 * be compared, return true only when both are null and false when
				 * only one is null
				 */
				isNullExc = true;
			}
			try
			{
				double tempVal = fuzzyDecisionTwo.ID;
			}
			catch (System.NullReferenceException)
			{
				if(isNullExc)
					isOtherNullExc = true;
				else
					isNullExc = true;
			}
			if(isNullExc && !isOtherNullExc)
				return false;
			else if(isOtherNullExc)
				return true;
			else if(fuzzyDecisionOne.IsValid == fuzzyDecisionTwo.IsValid &&
				fuzzyDecisionOne.ID == fuzzyDecisionTwo.ID &&
				fuzzyDecisionOne.Maximum == fuzzyDecisionTwo.Maximum &&
				fuzzyDecisionOne.Membership == fuzzyDecisionTwo.Membership &&
				fuzzyDecisionOne.Minimum == fuzzyDecisionTwo.Minimum &&
				fuzzyDecisionOne.Name == fuzzyDecisionTwo.Name &&
				fuzzyDecisionOne.Number == fuzzyDecisionTwo.Number)
				return true;
			else
				return false;
		}
		public static bool operator !=(FuzzyDecision fuzzyDecisionOne, 
			FuzzyDecision fuzzyDecisionTwo)
		{
			bool isNullExc = false, isOtherNullExc = false;

			try
			{
				double tempVal = fuzzyDecisionOne.ID;
			}
			catch(System.NullReferenceException)
			{
				/* error is being trapped so that two possibly null decisions can
				 * be compared, return false only when both are null and true when
				 * only one is null
				 */
				isNullExc = true;
			}
			try
			{
				double tempVal = fuzzyDecisionTwo.ID;
			}
			catch (System.NullReferenceException)
			{
				if(isNullExc)
					isOtherNullExc = true;
				else
					isNullExc = true;
			}
			if(isNullExc && !isOtherNullExc)
				return true;
			else if(isOtherNullExc)
				return false;
			else if(fuzzyDecisionOne.IsValid != fuzzyDecisionTwo.IsValid ||
				fuzzyDecisionOne.ID != fuzzyDecisionTwo.ID ||
				fuzzyDecisionOne.Maximum != fuzzyDecisionTwo.Maximum ||
				fuzzyDecisionOne.Membership != fuzzyDecisionTwo.Membership ||
				fuzzyDecisionOne.Minimum != fuzzyDecisionTwo.Minimum ||
				fuzzyDecisionOne.Name != fuzzyDecisionTwo.Name ||
				fuzzyDecisionOne.Number != fuzzyDecisionTwo.Number)
				return true;
			else
				return false;
		}
		/* Overridding Equals to handle Object checking */
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType()) 
				return false;
			else
			{
				FuzzyDecision objCast = (FuzzyDecision) obj;
				// Equality uses the FuzzyDecision operator, which also compares IsValid.
				return this == objCast;
			}
		}

		/* Overridding GetHashCode required for when overiding Equals */
		public override int GetHashCode()	
		{
			return(ID.GetHashCode() ^ Maximum.GetHashCode() ^	
				Membership.GetHashCode() ^ Minimum.GetHashCode() ^
				Name.GetHashCode() ^ Number.GetHashCode());
		}
		#endregion
	}
}
