/*
 * Maps each game event in soundsGame to an AudioClip and plays it through one AudioSource,
 * reachable from any script through the static PlaySound. The component stores itself in the
 * static instance field when Start runs. PlaySound reads every clip and the AudioSource from that
 * instance, so it can only work after that Start has run. Events with several numbered clips pick
 * one at random on each call, so repeated points, jumps and hurts vary.
 */
using UnityEngine;

/// <summary>
/// Each value selects one case in PlaySound: point, jump and hurt map to several clips, and every
/// other value maps to one.
/// </summary>
public enum soundsGame { background, die, point, jump, touch, best, lose, coin, fire, energy, moddie, hurt, modhurt, laugh }

public class SoundController : MonoBehaviour {
    //SOUND
    public AudioClip soundBackground, soundDie,soundJump1,soundJump2,
    soundPoint1,soundPoint2,soundPoint3,soundPoint4,soundPoint5,soundTouch,soundBest,soundLose,soundCoin,soundFire,
    soundEnergy,soundModDie,soundHurt1,soundHurt2,soundModHurt,soundLaugh;

    /// <summary>
    /// Set in Start and used by PlaySound without a null check, so the object carrying this
    /// component must have started before any sound is requested.
    /// </summary>
    public static SoundController instance;

    void Start()
    {
        instance=this;
    }

    /// <summary>
    /// Every branch calls PlayOneShot on the AudioSource attached to the instance's GameObject, so
    /// that object needs an AudioSource. Because one-shots layer, sounds requested close together
    /// overlap instead of cutting each other off.
    /// </summary>
    public static void PlaySound(soundsGame currentSound)
    {
        switch(currentSound)
        {
            case soundsGame.background:
            // PlayOneShot does not loop, so the background clip plays once per call rather than as
            // a continuous track.
            instance.GetComponent<AudioSource>().PlayOneShot(instance.soundBackground);
            break;

            case soundsGame.die:
            instance.GetComponent<AudioSource>().PlayOneShot(instance.soundDie);
            break;

            case soundsGame.point:
            // The integer overload of Random.Range excludes its upper bound, so this yields 0 to
            // 4, one case per point clip; for example, a 2 plays soundPoint3.
            switch(Random.Range(0,5))
            {
                case 0:
                instance.GetComponent<AudioSource>().PlayOneShot(instance.soundPoint1);
                break;

                case 1:
                instance.GetComponent<AudioSource>().PlayOneShot(instance.soundPoint2);
                break;

                case 2:
                instance.GetComponent<AudioSource>().PlayOneShot(instance.soundPoint3);
                break;

                case 3:
                instance.GetComponent<AudioSource>().PlayOneShot(instance.soundPoint4);
                break;

                case 4:
                instance.GetComponent<AudioSource>().PlayOneShot(instance.soundPoint5);
                break;
            }
            break;

            case soundsGame.jump:
            // Yields 0 or 1, choosing between the two jump clips with equal odds.
            switch(Random.Range(0,2))
            {
                case 0:
                instance.GetComponent<AudioSource>().PlayOneShot(instance.soundJump1);
                break;

                case 1:
                instance.GetComponent<AudioSource>().PlayOneShot(instance.soundJump2);
                break;
            }
            break;

            case soundsGame.touch:
            instance.GetComponent<AudioSource>().PlayOneShot(instance.soundTouch);
            break;

            case soundsGame.best:
            instance.GetComponent<AudioSource>().PlayOneShot(instance.soundBest);
            break;

            case soundsGame.lose:
            instance.GetComponent<AudioSource>().PlayOneShot(instance.soundLose);
            break;

            case soundsGame.coin:
            instance.GetComponent<AudioSource>().PlayOneShot(instance.soundCoin);
            break;

             case soundsGame.fire:
            instance.GetComponent<AudioSource>().PlayOneShot(instance.soundFire);
            break;

             case soundsGame.energy:
            instance.GetComponent<AudioSource>().PlayOneShot(instance.soundEnergy);
            break;

             case soundsGame.moddie:
            instance.GetComponent<AudioSource>().PlayOneShot(instance.soundModDie);
            break;

            case soundsGame.hurt:
            // Same two-way pick as jump, this time between the two hurt clips.
            switch(Random.Range(0,2))
            {
                case 0:
                instance.GetComponent<AudioSource>().PlayOneShot(instance.soundHurt1);
                break;

                case 1:
                instance.GetComponent<AudioSource>().PlayOneShot(instance.soundHurt2);
                break;
            }
            break;

             case soundsGame.modhurt:
            instance.GetComponent<AudioSource>().PlayOneShot(instance.soundModHurt);
            break;

            case soundsGame.laugh:
            instance.GetComponent<AudioSource>().PlayOneShot(instance.soundLaugh);
            break;

        }
    }
}
