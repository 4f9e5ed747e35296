/*
 * Spawns attack effects and sounds at points on a character. Most methods take a particle from
 * FXManager and move it to one or two emitter transforms. The tail and mouth attacks request
 * theirs with false and also play a sound. Three methods only play an AudioManager clip. The demon
 * attack instantiates a fresh demonFire aligned with this object, and the water-dragon attack
 * activates and places a single whirlpool object.
 */
using UnityEngine;

public class CharacterAttackParitcleManager : MonoBehaviour {

    public GameObject leftEmmiter;
    public GameObject rightEmmiter;
    public GameObject leftFootEmmiter;
    public GameObject rightFootEmmiter;
    public GameObject tailEmmiter;
    public GameObject mouthEmmiter;
    public AudioClip tailAttackSound;
    public GameObject demonFire;
    public GameObject demonEmmiter;
    public GameObject dragonWhirlpool;

    public void PlayLeftAttack() {
        // Only the position of the returned particle is set here.
        GameObject go = FXManager.Instance.GetAttackParticle();
        go.transform.position = leftEmmiter.transform.position;
    }

    public void PlayRightAttack()
    {
        GameObject go = FXManager.Instance.GetAttackParticle();
        go.transform.position = rightEmmiter.transform.position;
    }

    public void PlayBothAttack()
    {
        GameObject go = FXManager.Instance.GetAttackParticle();
        go.transform.position = leftEmmiter.transform.position;

        // Two separate particles are fetched, one for each emitter.
        go = FXManager.Instance.GetAttackParticle();
        go.transform.position = rightEmmiter.transform.position;
    }

    public void AttackBothFeet()
    {
        GameObject go = FXManager.Instance.GetAttackParticle();
        go.transform.position = leftFootEmmiter.transform.position;

        go = FXManager.Instance.GetAttackParticle();
        go.transform.position = rightFootEmmiter.transform.position;
    }

    public void AttackLeftFoot()
    {
        GameObject go = FXManager.Instance.GetAttackParticle();
        go.transform.position = leftFootEmmiter.transform.position;
    }

    public void AttackRightFoot()
    {
        GameObject go = FXManager.Instance.GetAttackParticle();
        go.transform.position = rightFootEmmiter.transform.position;
    }

    public void AttackTail()
    {
        // Passes false, whereas the hand and foot attacks use the parameter's default.
        GameObject go = FXManager.Instance.GetAttackParticle(false);
        go.transform.position = tailEmmiter.transform.position;
        AudioManager.Instance.PlaySound(tailAttackSound);
    }

    public void PlayPenguinAttack()
    {
        // Logs to the console on every call.
        Debug.Log("penguin attack");
        AudioManager.Instance.PlaySound(AudioManager.Instance.penguinAttackSound);
    }

    public void PlayRaptarBeam()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.raptarBeamSound);
    }

    public void PlayElectricityAttack()
    {
        AudioManager.Instance.PlaySound(AudioManager.Instance.electricitySound);
    }

    public void PlayMouthAttack()
    {
        GameObject go = FXManager.Instance.GetAttackParticle(false);
        go.transform.position = mouthEmmiter.transform.position;
        AudioManager.Instance.PlaySound(AudioManager.Instance.eatSound);
    }

    public void PlayDemonAttack()
    {
        // A new instance is created on each call instead of taking one from FXManager, and it is
        // not destroyed here.
        GameObject go = Instantiate(demonFire);
        go.transform.position = demonEmmiter.transform.position;
        // Copies this character's rotation so the fire faces the same way.
        go.transform.rotation = this.transform.rotation;
    }

    public void PlayWaterDragonAttack()
    {
        // The same scene object is reused each time, so a second call while it is active just
        // moves and re-orients it.
        dragonWhirlpool.SetActive(true);
        dragonWhirlpool.transform.position = this.transform.position;
        dragonWhirlpool.transform.rotation = this.transform.rotation;
    }

}
