/*
 * Lays its children out as a row of small icons near the top of the screen. It keeps the same two
 * six-texture lists as WorldSchema, filled by Enable.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldStatus : MonoBehaviour
{
	
	public Texture hero1;
	public Texture hero2;
	public Texture hero3;
	public Texture hero4;
	public Texture hero5;
	public Texture hero6;
	
	public Texture dhero1;
	public Texture dhero2;
	public Texture dhero3;
	public Texture dhero4;
	public Texture dhero5;
	public Texture dhero6;

	private float dydis;
	
	public List<Texture> arr = new List<Texture>();
	public List<Texture> darr = new List<Texture>();
	
	void Start ()
	{
		dydis = 0.1f;
		
		float x = 0.07F;
		
		float ar = (float)Mathf.Max(Screen.width, Screen.height) / Mathf.Min(Screen.width, Screen.height);
		 
		for (int i = 0;i < transform.childCount; i++)
		{
			// The icons touch with no gap, each dydis/ar wide. At 16:9 that width is about 0.056,
			// so child 4 sits at about 0.295.
			transform.GetChild(i).transform.localPosition = new Vector3(x + i * dydis / ar, 0.93f, 0);
			transform.GetChild(i).transform.localScale = new Vector3(dydis / ar, dydis, 0);
		}	
	}
	
	/// <summary>
	/// Appends on each call, so two calls give twelve entries.
	/// </summary>
	public void Enable() {
		arr.Add(hero1);
		arr.Add(hero2);
		arr.Add(hero3);
		arr.Add(hero4);
		arr.Add(hero5);
		arr.Add(hero6);
		
		darr.Add(dhero1);
		darr.Add(dhero2);
		darr.Add(dhero3);
		darr.Add(dhero4);
		darr.Add(dhero5);
		darr.Add(dhero6);
	}
}
