/*
 * Provides a named ArrayList of fuzzy sets with lookup and removal by name, and a subclass that
 * picks the winning FuzzyDecisionSet. That Compare removes sets from the collection as it works.
 * It first drops every set whose Validate fails, then every set whose Decision.Number is below the
 * highest, and finally breaks any remaining tie at random.
 */
using System;
using System.Collections;


namespace Fuzzy_Logic_Library
{
	
	public class FuzzySetCollection : ArrayList
	{
		string strName;

		public string Name 
		{
			get { return strName; }
			set { strName = value; }
		}
		
		public FuzzySetCollection ( )
		{
			strName = null;
		}
		
		public FuzzySetCollection ( string name )
		{
			Name = name;
		}
		
		/// <summary>
		/// Returns the first set with the given name, or null if none matches.
		/// </summary>
		public FuzzySet GetByName ( string name )
		{
			for ( int i = 0; i < Count; i++ )
			{
				if ( ( ( FuzzySet ) this [ i ] ).Name == name )
				{
					return ( FuzzySet ) this [ i ];
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Removes every set with the name. The i-- rechecks the index that the next item has
		/// shifted into.
		/// </summary>
		public void RemoveByName ( string name )
		{
			for ( int i = 0; i < Count; i++ )
				if ( ( ( FuzzySet ) this [ i ] ).Name == name )
				{
					RemoveAt ( i );
					i --;
				}
		}
	}
	
	public class FuzzyDecisionSetCollection : FuzzySetCollection
	{
		public FuzzyDecisionSetCollection ( ) : base ( )
		{
		}
		
		public FuzzyDecisionSetCollection ( string name ) : base ( name )
		{
		}
		
		public FuzzyDecisionSet Compare ( )
		{
			if ( Count == 0 )
				return null;

			if ( Count >= 1 )
			{
				double topScore = 0;
				int winner = 0;

				// Validate both tests each set and updates its IsValid and Decision.IsValid.
				// Setting i to -1 restarts the scan at index 0 after each removal.
				for ( int i = 0; i < Count; i++)
				{
					if ( ! ( ( FuzzyDecisionSet ) this [ i ] ).Validate ( ) )
					{
						RemoveAt ( i );
						i = -1;
					}
				}

				if ( Count == 0 )
					return null;

				// All remaining sets passed Validate, so topScore becomes the plain maximum of
				// Decision.Number. For Decision.Number values [4, 9, 9], topScore is 9, the 4 is
				// removed, and the draw chooses between the two 9s.
				topScore = ( ( FuzzyDecisionSet ) this [ 0 ] ).Decision.Number;

				for ( int i = 0; i < Count; i++ )
				{
					if ( ( ( FuzzyDecisionSet ) this [ i ] ).Decision.Number > topScore )
					if ( ( ( FuzzyDecisionSet ) this [ i ] ).IsValid )
						topScore = ( ( FuzzyDecisionSet ) this [ i ] ).Decision.Number;
				}
				
				for ( int i = 0; i < Count; i++ )
				{
					if ( ( ( FuzzyDecisionSet ) this [ i ] ).Decision.Number < topScore )
					if ( ( ( FuzzyDecisionSet ) this [ i ] ).IsValid )
					{
						RemoveAt ( i );
						i = -1;
					}
				}
				
				if ( Count == 1 )
					return ( FuzzyDecisionSet ) this [ 0 ];

				Random random = new Random ( );
				
				// There is no attempt limit here. The loop ends only when a draw lands on a valid
				// set whose Decision.Number equals topScore.
				while ( true )
				{
					winner = random.Next ( Count );

					if ( ( ( FuzzyDecisionSet ) this [ winner ] ).Decision.Number == topScore )
					if ( ( ( FuzzyDecisionSet ) this [ winner ] ).IsValid )
						return ( FuzzyDecisionSet ) this [ winner ];
				}
			}
			
			if ( Count == 1 )
				return ( FuzzyDecisionSet ) this [ 0 ];
			
			return null;
		}
	}
}
