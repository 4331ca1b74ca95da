/*
 * Keeps the first instance across scene loads and exposes it as Instance, while any later
 * duplicate destroys its object.
 */
using UnityEngine;

public class NoDestroyCross : MonoBehaviour {
	public static NoDestroyCross Instance{
		get{
			return instance;
		}
	}
	private static NoDestroyCross instance;
	
	void Awake () {
		if(instance == null){
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if(instance != this){
			Destroy(gameObject);
		}
	}
}
