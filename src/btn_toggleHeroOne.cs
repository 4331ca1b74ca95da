/*
 * Steps the one-player hero pick Refs.selectHero1 forward or back with wrap-around and shows its
 * sprite, but only while Tags.worldcup is set. Otherwise a press only plays the click.
 */
using UnityEngine;
using UnityEngine.UI;

public class btn_toggleHeroOne : MonoBehaviour {

    public Image hero;

    void OnEnable()
    {
        // Stores the 0-based pick in Tags.number1 when the object is enabled. btn_playselected
        // later sets number1 to selectHero1 + 1.
        Tags.number1 = Refs.selectHero1;
    }

    public void toggle(int kryptis)
    {
        Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
        if (Tags.worldcup)
        {
            if (kryptis == 1)
            {
                Refs.selectHero1++;
                // Unlike the multiple-hero toggles, nothing is skipped here. With 6 heroes, index
                // 5 stepped forward becomes 0.
                if (Refs.selectHero1 >= Refs.Instance.selectHeroes.Count)
                {
                    Refs.selectHero1 = 0;
                }
                hero.sprite = Refs.Instance.selectHeroes[Refs.selectHero1];
            }
            else if (kryptis == 0)
            {
                Refs.selectHero1--;
                if (Refs.selectHero1 < 0)
                {
                    Refs.selectHero1 = Refs.Instance.selectHeroes.Count - 1;
                }
                hero.sprite = Refs.Instance.selectHeroes[Refs.selectHero1];
            }
        }
    }
}
