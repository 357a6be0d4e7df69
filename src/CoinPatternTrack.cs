/*
 * Holds six integer counters, one per coin group, serializable so Unity can save and show them.
 */
using UnityEngine;

[System.Serializable]
public class CoinPatternTrack
{
    // Coin Groups Track Numbers...! 
    public int group1Track;
    public int group2Track;
    public int group3Track;
    public int group4Track;
    public int group5Track;
    public int group6Track;
    public CoinPatternTrack()
    {
        // Int fields already default to zero, so this chained assignment only makes the starting
        // state explicit.
        group1Track = group2Track = group3Track = group4Track = group5Track = group6Track = 0;
    }
}
