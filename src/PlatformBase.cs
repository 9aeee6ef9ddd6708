/*
 * Keeps its object alive across scene loads and loads scene index 1 when platform login is off;
 * the virtual callbacks are empty.
 */
using UnityEngine;


public class PlatformBase : MonoBehaviour {

	public bool usePlatformLogin = false;
	void Start ()
	{
		DontDestroyOnLoad( this.gameObject );
		
		
		if( usePlatformLogin == true){
		}else{
    		Application.LoadLevel(1);        
    	}
    	
    	
	}

	public virtual void initFinished( string args ){

	}

	public virtual void userLoggedin( string args ){

	}

	public virtual void userLoggedout( string args ){

	}

	public virtual void userLoginFail( string args ){
		
	}

	public virtual void buyResult( string args )
	{
		
	}
}
