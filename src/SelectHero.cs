using UnityEngine;

public class SelectHero : MonoBehaviour {
	public Texture selected;
	public Texture empty;
	// Use this for initialization
	void Start () {
		renderer.material.mainTexture = selected;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
