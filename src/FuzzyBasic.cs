using System;
using System.Xml;

namespace Fuzzy_Logic_Library
{
	/// <summary>
	/// Base of every fuzzy value: a Number inside Minimum..Maximum with a graded Membership derived
	/// from where Number falls.
	/// </summary>
	public abstract class FuzzyBasic
	{
		private double dNumber;
		private double dMaximum;
		private double dMinimum;
		private double dMembership;
		private double dID;
		private string strName;


		#region Attributes

		public double Number{
			get
			{
				return dNumber;
			}
			set
			{
				// Setting Number recomputes Membership, so Minimum and Maximum must be set before
				// Number for the membership to reflect them.
				dNumber = value;
				SetMembership();
			}
		}
		public double Maximum{
			get{
				return dMaximum;
			}
			set{
				dMaximum = value;
			}
		}
		public double Membership{
			get{
				return dMembership;
			}
			set{
				dMembership = value;
			}
		}
		public double Minimum{
			get{
				return dMinimum;
			}
			set{
				dMinimum = value;
			}
		}
		public double ID{
			get{
				return dID;
			}
			set{
				dID = value;
			}
		}
		public String Name{
			get{
				return strName;
			}
			set{
				strName = value;
			}
		}
		#endregion
		#region Constructors
		public FuzzyBasic()
		{
			// ensures that the values are not left uninitialised and thus freeing
			// the classes from exceptions
			Minimum = 0;
			// Maximum is set to zero before Number, so SetMembership returns early here and
			// Membership stays at zero.
			Maximum = 0;
			Number = 0;
			dMembership = 0;
			ID = 0;
			Name = "";
		}
		public FuzzyBasic(FuzzyBasic fuzzy)
		{
			ID = fuzzy.ID;
			Maximum = fuzzy.Maximum;
			Membership = fuzzy.Membership;
			Minimum = fuzzy.Minimum;
			Name = fuzzy.Name;
			// Number is copied last so its setter recomputes Membership from the copied range,
			// replacing the copied Membership unless the range makes SetMembership return early.
			Number = fuzzy.Number;
		}
		#endregion
		#region Calculations
		/// <summary>
		/// Values run from 0 up to 1 at the midpoint and then rise past 1 up to 1.87 above it, so
		/// values over 1 mark the upper half rather than a stronger membership. With Minimum 0 and
		/// Maximum 8 the midpoint is 4: 4 gives 1, 2 gives 0.50, 3 gives 0.75, 6 gives 1.50.
		/// </summary>
		public virtual void SetMembership()
		{
			/*making sure the there are no nasty exceptions as a result of div by
			  zero */
			if(Maximum == 0 || Maximum < Minimum)
				return; // leave all values as is !!

			/* ensuring its within the range else membership is automatically 0. */
			if(Number > Maximum || Number <= Minimum)
				Membership = 0;
			else
			{	/* going to go along the lines of working out the middle range and
				   comparing this with the value to determine membership */
				double midpoint = Minimum + ((Maximum - Minimum) / 2);
				// checks the numbers value againsts the midpoint for memberships
				if(Number == midpoint)
					Membership = 1;
				else if(Number < midpoint)
				{	// the number is less than the midpoint
					double quarterMark = midpoint - ((midpoint - Minimum)/2); // slice that portion in two
					if(Number == quarterMark) // is it the slice
						Membership = 0.50;
					else if(Number > quarterMark) // slice one
					{
						double eighthMark = quarterMark + ((midpoint - quarterMark)/2); // slice that in two
						if(Number == eighthMark) // is it the slice
							Membership = 0.75;
						else if(Number > eighthMark) // slice one
							/* "no-man's" land between slice and peak */
							Membership = 0.87;
						else
							Membership = 0.63; // ", slice two
					}
					else // current number is less than slice one
					{
						double eighthMark = quarterMark - ((quarterMark - Minimum)/2); // slice number one in two
						if(Number == eighthMark) // is it the slice
							Membership = 0.25;
						else if(Number > eighthMark) // slice one
							Membership = 0.37;
						else
							Membership = 0.12; // slice two
					}
				}
				else // the number is more than the midpoint
				{
					double quarterMark = midpoint + ((Maximum - midpoint)/2); // slice that portion in two
					if(Number == quarterMark)
						Membership = 1.50;
					else if(Number > quarterMark)
					{
						double eighthMark = quarterMark + ((Maximum - quarterMark)/2); // slice as above
						if(Number == eighthMark)
							Membership = 1.75;
						else if(Number > eighthMark) // no mans land
							Membership = 1.87;
						else
							Membership = 1.63;
					}
					else
					{
						double eighthMark = quarterMark - ((quarterMark - midpoint)/2);
						if(Number == eighthMark)
							Membership = 1.25;
						else if(Number > eighthMark)
							Membership = 1.37;
						else
							Membership = 1.12;
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// Unlike ==, this ignores ID and Name; FuzzySet.IsInSet uses it.
		/// </summary>
		public bool IsEqual(FuzzyBasic fuzzy)
		{
			if(fuzzy.Maximum == Maximum && fuzzy.Membership == Membership &&
				fuzzy.Minimum == Minimum && fuzzy.Number == Number)
				return true;
			else
				return false;
		}
		#region XMLMethods
		public virtual void Save(System.Xml.XmlWriter xmlWriter)
		{
			xmlWriter.WriteStartElement("FuzzyBasic");
			xmlWriter.WriteElementString("FuzzyID", ID.ToString());
			xmlWriter.WriteElementString("Maximum", Maximum.ToString());
			xmlWriter.WriteElementString("Membership", Membership.ToString());
			xmlWriter.WriteElementString("Minimum", Minimum.ToString());
			xmlWriter.WriteElementString("Name", Name);
			xmlWriter.WriteElementString("Number", Number.ToString());
			xmlWriter.WriteEndElement();
		}
		/// <summary>
		/// Each field is found by scanning forward by element name, so fields must appear in the
		/// order Save writes them. Reaching the end before FuzzyID leaves the object unchanged; a
		/// missing later field is not guarded the same way. Fields are stored directly, so
		/// Membership is not recomputed.
		/// </summary>
		public virtual void Load(System.Xml.XmlReader xmlReader)
		{
			while(xmlReader.Name != "FuzzyID")
			{
				xmlReader.Read();
				if(xmlReader.EOF)
					return;
			}
			xmlReader.Read();
			// Save writes with ToString and this parses with the current culture, so both sides
			// must share a culture with the same decimal separator.
			dID = Double.Parse(xmlReader.Value);
			while(xmlReader.Name != "Maximum")
				xmlReader.Read();
			xmlReader.Read();
			dMaximum = Double.Parse(xmlReader.Value);
			while(xmlReader.Name != "Membership")
				xmlReader.Read();
			xmlReader.Read();
			dMembership = Double.Parse(xmlReader.Value);
			while(xmlReader.Name != "Minimum")
				xmlReader.Read();
			xmlReader.Read();
			dMinimum = Double.Parse(xmlReader.Value);
			while(xmlReader.Name != "Name")
				xmlReader.Read();
			xmlReader.Read();
			strName = xmlReader.Value;
			while(xmlReader.Name != "Number")
				xmlReader.Read();
			xmlReader.Read();
			dNumber = Double.Parse(xmlReader.Value);
		}
		#endregion
		#region Operator Overides
		public static bool operator ==(FuzzyBasic fuzzyBasicOne, FuzzyBasic fuzzyBasicTwo)
		{
			bool isNullExc = false, isOtherNullExc = false;

			try
			{
				// Reading Number is only a probe for null; the value is not used.
				double tempVal = fuzzyBasicOne.Number;
			}
			catch(System.NullReferenceException)
			{
				/* error is being trapped so that two possibly null values can be
				 * compared, return true only when both are null and false when
				 * only one is null
				 */
				isNullExc = true;
			}
			try
			{
				double tempVal = fuzzyBasicTwo.Number;
			}
			catch (System.NullReferenceException)
			{
				if(isNullExc)
					isOtherNullExc = true;
				else
					isNullExc = true;
			}
			// True when both are null, false when only one is.
			if(isNullExc && !isOtherNullExc)
				return false;
			else if(isOtherNullExc)
				return true;
			else if(fuzzyBasicOne.ID == fuzzyBasicTwo.ID &&
				fuzzyBasicOne.Maximum == fuzzyBasicTwo.Maximum &&
				fuzzyBasicOne.Membership == fuzzyBasicTwo.Membership &&
				fuzzyBasicOne.Minimum == fuzzyBasicTwo.Minimum &&
				fuzzyBasicOne.Name == fuzzyBasicTwo.Name &&
				fuzzyBasicOne.Number == fuzzyBasicTwo.Number)
				return true;
			else
				return false;
		}
		public static bool operator !=(FuzzyBasic fuzzyBasicOne, FuzzyBasic fuzzyBasicTwo)
		{
			bool isNullExc = false, isOtherNullExc = false;
			try
			{
				double tempVal = fuzzyBasicOne.Number;
			}
			catch(System.NullReferenceException)
			{
				isNullExc = true;
			}
			try
			{
				double tempVal = fuzzyBasicTwo.Number;
			}
			catch (System.NullReferenceException)
			{
				if(isNullExc)
					isOtherNullExc = true;
				else
					isNullExc = true;
			}
			// The reverse of ==: false when both are null, true when only one is.
			if(isNullExc && !isOtherNullExc)
				return true;
			else if(isOtherNullExc)
				return false;
			else if(fuzzyBasicOne.ID != fuzzyBasicTwo.ID ||
				fuzzyBasicOne.Maximum != fuzzyBasicTwo.Maximum ||
				fuzzyBasicOne.Membership != fuzzyBasicTwo.Membership ||
				fuzzyBasicOne.Minimum != fuzzyBasicTwo.Minimum ||
				fuzzyBasicOne.Name != fuzzyBasicTwo.Name ||
				fuzzyBasicOne.Number != fuzzyBasicTwo.Number)
				return true;
			else
				return false;
		}
		/* Overridding Equals to handle Object checking */
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType()) 
				return false;
			else if (ID == ((FuzzyBasic) obj).ID &&	
				Maximum == ((FuzzyBasic) obj).Maximum &&	
				Membership == ((FuzzyBasic) obj).Membership &&	
				Minimum == ((FuzzyBasic) obj).Minimum &&	
				Name == ((FuzzyBasic) obj).Name &&	
				Number == ((FuzzyBasic) obj).Number)	 
				return true;
			else
				return false;
		}
		public override int GetHashCode()	
		{
			return(ID.GetHashCode() ^ Maximum.GetHashCode() ^	
				Membership.GetHashCode() ^ Minimum.GetHashCode() ^
				Name.GetHashCode() ^ Number.GetHashCode());
		}
		#endregion
	}
}
