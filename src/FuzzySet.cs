using System.Collections;

namespace Fuzzy_Logic_Library
{
	/// <summary>
	/// A named list of FuzzyBasic items; every element must be a FuzzyBasic or the casts below
	/// throw.
	/// </summary>
	public abstract class FuzzySet: ArrayList
	{	// Attributes
		private string strName;
				// this would be "Age" or "Height" for instance...
		public string Name
		{
			get
			{ 
				return strName;
			}
			set
			{
				strName = value;
			}
		}
		// Constructor
		public FuzzySet()
		{
			strName = null;
		}
		
		// Functions
		public bool IsCompleteMembership() // if its 1 its done else look at part. member
		{
			// Only an exact midpoint hit gives Membership 1, so this checks for a value lying
			// exactly on the peak.
			for(int i=0; i<Count; i++)
				if(((FuzzyBasic) this[i]).Membership == 1)
					return true;
			return false;
		}
		public FuzzyBasic GetCompleteMembership()
		{
			for(int i=0; i<Count; i++)
				if(((FuzzyBasic) this[i]).Membership == 1)
					return (FuzzyBasic) this[i];
			return null;
		}
		public bool IsInSet(FuzzyBasic fuzzy)
		{
			for(int i=0; i<Count; i++)
				if(((FuzzyBasic) this[i]).IsEqual(fuzzy))
					return true;
			return false;
		}
		public FuzzyBasic GetBestMembershipValue()	
		{ // found the num with highest part memb, at this moment in time with current numb...
			// Picks the highest membership under 1, the lower half. If none is above 0, index 0 is
			// returned, and an empty set throws.
			int larger = 0; double sofar = 0, membership = 0;
			for(int i=0; i<Count; i++)
			{
				membership = ((FuzzyBasic) this[i]).Membership;
				if(membership > sofar && membership < 1)
				{
					larger = i;
					sofar = membership;
				}
			}
			return (FuzzyBasic) this[larger];			
		}
		public FuzzyBasic GetHighestBestMembershipValue()	
		{ // similar to above, for thos who find the latter part of
			// the memb table to be more favourable
			int larger = 0; double sofar = 0, membership = 0;
			for(int i=0; i<Count; i++)
			{
				membership = ((FuzzyBasic) this[i]).Membership;
				if(membership > sofar && membership > 1)
				{
					larger = i;
					sofar = membership;
				}
			}
			return (FuzzyBasic) this[larger];	
		}
		public virtual double ValueFromTerm(string strTerm)	// would be "2" "A"...
		{
			return 0;
		}
		public virtual string GetTerm()
		{
			return null;		
		}
		public virtual bool IsTerm(string strTerm)
		{
			return false;
		}
		public virtual void SetToTerm(string strTerm)
		{
		}
		public void Empty()
		{
			Clear();
		}
		public string FuzzyPrintOut
		{
			get
			{
                System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
				strBuilder.Append("\nContents Of Fuzzy Set ");
				// A null Name, the constructor's default, is not equal to "" and is printed as an
				// empty name.
				if(Name != "")
					strBuilder.Append("Name = "+Name+"\n");
				else
					strBuilder.Append("\n");
				for(int i=0; i<Count; i++)
					strBuilder.Append("\n"+((FuzzyBasic) this[i]).ToString()+"\n");
				return strBuilder.ToString();
			}
		}
	}
}
