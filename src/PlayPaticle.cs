/*
 * Freezes game time at Start and, once PlayPaticle1 runs, advances particle1 by hand with unscaled
 * frame time so it animates while everything else stays paused.
 */
using UnityEngine;

public class PlayPaticle : MonoBehaviour
{
    [SerializeField] private ParticleSystem particle1;
    [SerializeField] private ParticleSystem particle2;
    [SerializeField] private ParticleSystem particle3;
    bool isPlay;
    // Use this for initialization
    void Start()
    {
        Time.timeScale = 0;

        this.particle1.Stop();
    }

    // Update is called once per frame
    void Update()
    {
        if (isPlay)
        {
            // Unscaled delta is used because the normal particle update is halted at timeScale 0.
            this.particle1.Simulate(Time.unscaledDeltaTime, true, false);

        }
    }


    void PlayPaticle1()
    {
        this.particle1.gameObject.SetActive(true);
        this.particle2.gameObject.SetActive(true);
        this.particle3.gameObject.SetActive(true);
        isPlay = true;
        // Simulate with restart true resets the system, and Stop then Play start playback fresh
        // before Update takes over.
        this.particle1.Simulate(Time.unscaledDeltaTime, true, false);
        this.particle1.Stop();
        this.particle1.Play();
    }

}
