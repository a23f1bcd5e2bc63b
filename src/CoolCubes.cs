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

	}

	[NotRenamed]
	public void fbShare() {

    }

	[NotRenamed]
	public void showGame() {

    }
	
	[NotRenamed]
    public void hideGame() {

    }   	
}
