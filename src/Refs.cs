/*
 * Holds the scene's objects for every script that needs them, through Refs.Instance, which Awake
 * sets. The static picks are the hero-select indices (0-based); btn_quit puts them back to these
 * defaults.
 */
using UnityEngine;
using System.Collections.Generic;

public class Refs : MonoBehaviour {

	public static Refs Instance;

	public static int selectHero1 = 0;
	public static int selectMultipleHero1 = 0;
	public static int selectMultipleHero2 = 1;

	// menu canvas
	public GameObject MainMenu;
	public GameObject Main;
	public GameObject MoreMenu;
	public GameObject SelectMenu1;
	public GameObject SelectMenu2;
	public GameObject PauseMenu;
	public GameObject MenuBackground;
	public List<Sprite> selectHeroes;

	// pitch
	public GameObject gameControllerOBJ;
	public GameObject playerOBJ;
	public GameObject opponentOBJ;
	public GameObject keeper1OBJ;
	public GameObject keeper2OBJ;
	public GameObject ballOBJ;
	public GameObject p1OBJ;
	public GameObject p2OBJ;
	public GameObject rodykle1OBJ;
	public GameObject rodykle2OBJ;
	public GameObject ziedas1OBJ;
	public GameObject ziedas2OBJ;
	public GameObject spyrisOBJ;

	// heroes: h and kh for the player and its keeper, oh and okh for the opponent and its keeper
	public GameObject h1, h2, h3, h4, h5, h6;
	public GameObject kh1, kh2, kh3, kh4, kh5, kh6;
	public GameObject oh1, oh2, oh3, oh4, oh5, oh6;
	public GameObject okh1, okh2, okh3, okh4, okh5, okh6;

	// controls and match display
	public GameObject joystick1OBJ;
	public GameObject joystick2OBJ;
	public GameObject b1OBJ;
	public GameObject b2OBJ;
	public GameObject js1OBJ;
	public GameObject js2OBJ;
	public GameObject KickBar;
	public GameObject perejimasOBJ;
	public GameObject pauseBtnOBJ;
	public GameObject laikasOBJ;
	public GameObject laikrodisOBJ;
	public GameObject schemeOBJ;
	public GameObject worldOBJ;

	void Awake () {
		Instance = this;
	}
}
