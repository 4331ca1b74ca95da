/*
 * Cycles a sprite's texture through six hero textures on each click and stores the chosen slot in
 * the shared Tags.number1, then rerolls Tags.number2 so it differs. Pressing and releasing call
 * the Tags component's downState and upState for button feedback.
 */
using System.Collections.Generic;
using UnityEngine;

public class SelectOne : MonoBehaviour
{
    public Texture hero1;
    public Texture hero2;
    public Texture hero3;
    public Texture hero4;
    public Texture hero5;
    public Texture hero6;
    bool wasClicked;
    /// <summary>
    /// Holds hero1..hero6 in order, so slot n of Tags.number1 shows arr[n - 1].
    /// </summary>
    List<Texture> arr = new List<Texture>();
    void Start()
    {
        renderer.material.mainTexture = hero1;
        arr.Add(hero1);
        arr.Add(hero2);
        arr.Add(hero3);
        arr.Add(hero4);
        arr.Add(hero5);
        arr.Add(hero6);
    }
    public void resetas()
    {
        // Shows the first hero's texture but leaves Tags.number1 unchanged.
        if (arr.Count > 0)
        {
            renderer.material.mainTexture = arr[0];
        }
    }
    void OnMouseUpAsButton()
    {
        wasClicked = false;
        GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(gameObject);
        transform.localPosition = new Vector3(0, 1.17f, 0);
        Tags.number1++;
        // Tags.number1 stays in 1..6; for example 6 becomes 7 and wraps to 1, showing arr[0].
        if (Tags.number1 == 7)
        {
            Tags.number1 = 1;
        }
        renderer.material.mainTexture = arr[Tags.number1 - 1];

        // The integer Random.Range excludes 7, so number2 is rerolled in 1..6 until it no longer
        // equals number1.
        while (Tags.number1 == Tags.number2)
        {
            Tags.number2 = Random.Range(1, 7);
        }
    }
    void OnMouseDown()
    {
        GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().clickS();
        GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().downState(gameObject);
        wasClicked = true;
    }
    void OnMouseExit()
    {
        if (wasClicked)
        {
            GameObject.FindGameObjectWithTag("Tags").GetComponent<Tags>().upState(gameObject);
            wasClicked = false;
        }
    }
}
