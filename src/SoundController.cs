/*
 * Plays game sounds on request by name through SendMessage from CollectorAI and
 * CollectorStartColor. Spawns use their own source, while correct, wrong and cleared hits share
 * HitSource, so each new hit sound replaces the one playing, at its own volume.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioSource SpawningSource;
	public AudioSource HitSource;

	public AudioClip SpawnSound;
	public AudioClip CorrectHitSound;
	public AudioClip WrongHitSound;
	public AudioClip ClearedHitSound;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void CorrectHitSoundFun()
	{
		HitSource.volume = 0.5f;
		HitSource.loop = false;
		HitSource.clip= CorrectHitSound;
		HitSource.Play();
	}
	void WrongHitSoundFun()
	{
		HitSource.volume = 0.6f;
		HitSource.loop = false;
		HitSource.clip= WrongHitSound;
		HitSource.Play();
	}

	
	void SpawnSoundFun()
	{
		SpawningSource.volume = 0.3f;
		SpawningSource.loop = false;
		SpawningSource.clip= SpawnSound;
		SpawningSource.Play();
	}

	void ClearedHitSoundFun()
	{
		HitSource.volume = 0.7f;
		HitSource.loop = false;
		HitSource.clip= ClearedHitSound;
		HitSource.Play();
	}

}
