/*
 * Steps the first player's hero pick through Refs.Instance.selectHeroes with wrap-around, skips
 * the index held by the second player, and shows the chosen sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class btn_toggleHeroMultiple1 : MonoBehaviour
{
    public Image hero;

    void OnEnable()
    {
        // Copies the 0-based picks into Tags when the object is enabled. btn_playselected later
        // overwrites them with 1-based values.
        Tags.number1 = Refs.selectMultipleHero1;
        Tags.number2 = Refs.selectMultipleHero2;
    }

    public void toggle(int kryptis)
    {
        Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);

        // kryptis 1 steps forward and 0 steps back. Any other value only plays the click.
        if (kryptis == 1)
        {
            Refs.selectMultipleHero1 ++;
            if (Refs.selectMultipleHero1 >= Refs.Instance.selectHeroes.Count)
            {
                Refs.selectMultipleHero1 = 0;
            }

            // Landing on the other player's pick recurses in the same direction. With 6 heroes,
            // pick1 = 4 and pick2 = 5, a forward press gives 5, recurses, wraps to 0 and shows
            // sprite 0.
            if (Refs.selectMultipleHero1 == Refs.selectMultipleHero2)
            {
                toggle(1);
                return;

            }
            else
            {
                hero.sprite = Refs.Instance.selectHeroes[Refs.selectMultipleHero1];
            }
        }
        else if (kryptis == 0)
        {
            Refs.selectMultipleHero1 --;
            if (Refs.selectMultipleHero1 < 0)
            {
                Refs.selectMultipleHero1 = Refs.Instance.selectHeroes.Count - 1;
            }
            if (Refs.selectMultipleHero1 == Refs.selectMultipleHero2)
            {
                toggle(0);
                return;
            }
            else
            {
                hero.sprite = Refs.Instance.selectHeroes[Refs.selectMultipleHero1];
            }
        }

    }
}
