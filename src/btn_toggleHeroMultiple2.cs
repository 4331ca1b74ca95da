/*
 * Steps the second player's hero pick through Refs.Instance.selectHeroes, forward for kryptis 1
 * and back for 0, with wrap-around. It skips the first player's pick and shows the chosen sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class btn_toggleHeroMultiple2 : MonoBehaviour
{

    public Image hero;

    public void toggle(int kryptis)
    {
        Sounds.manager.GetComponent<Sounds>().PlayOnce(Sounds.manager.GetComponents<AudioSource>()[0]);
        if (kryptis == 1)
        {
            Refs.selectMultipleHero2++;
            if (Refs.selectMultipleHero2 >= Refs.Instance.selectHeroes.Count)
            {
                Refs.selectMultipleHero2 = 0;
            }

            // Landing on the first player's pick calls toggle again in the same direction, so each
            // press repeats the click sound.
            if (Refs.selectMultipleHero1 == Refs.selectMultipleHero2)
            {
                toggle(1);
                return;

            }
            else
            {
                hero.sprite = Refs.Instance.selectHeroes[Refs.selectMultipleHero2];
            }
        }
        else if (kryptis == 0)
        {
            Refs.selectMultipleHero2--;
            if (Refs.selectMultipleHero2 < 0)
            {
                Refs.selectMultipleHero2 = Refs.Instance.selectHeroes.Count - 1;
            }
            // With 6 heroes, pick1 = 0 and pick2 = 1, a back press gives 0, recurses, goes to -1,
            // wraps to 5 and shows sprite 5.
            if (Refs.selectMultipleHero1 == Refs.selectMultipleHero2)
            {
                toggle(0);
                return;
            }
            else
            {
                hero.sprite = Refs.Instance.selectHeroes[Refs.selectMultipleHero2];
            }
        }

    }
}
