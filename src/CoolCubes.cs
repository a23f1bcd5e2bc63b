/*
 * Forwards share requests to the page hosting the player through Application.ExternalCall.
 * getInstance returns a new object on every call, so no state is shared between calls.
 */
using UnityEngine;

[NotRenamed]
[NotConverted]
public class CoolCubes 
{		
		public CoolCubes()
		{

		}

		[NotRenamed]
		public static CoolCubes getInstance() {

        return new CoolCubes ();
    }
	
	[NotRenamed]    
	public void twitterShare() {
		Application.ExternalCall ("twitterShare");

	}

	[NotRenamed]
	public void fbShare() {
		Application.ExternalCall ("fbShare");

    }

	[NotRenamed]
	public void showGame() {

    }
	
	[NotRenamed]
    public void hideGame() {

    }   	
}
