using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class SpriteAnimator : MonoBehaviour
{
    //* ----=====----
    //* !COMPONENT CLASSES
    //* ----=====----

    [System.Serializable]
    public class SpriteAnimation
    {
        public string name;
        public float frameLength;
        public List<Sprite> frames;
    }

    //* ----=====----
    //* !VARIABLES
    //* ----=====----
    public List<SpriteAnimation> animations;

    //* ----=====----
    //* !METHODS
    //* ----=====----
    public void Play(string name)
    {

    }

    public void Stop()
    {
        
    }
}
