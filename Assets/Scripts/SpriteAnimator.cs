/*
 * Plays named frame lists on the object's SpriteRenderer through a coroutine and exposes the
 * current frame, so UI images can mirror it. Play selects an animation and starts the coroutine
 * only when none is running and the object is active. Stop clears the flag that the coroutine loop
 * checks.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(SpriteRenderer))]
public class SpriteAnimator : MonoBehaviour
{
    public List<SpriteAnimation> animations;
    SpriteRenderer spriteRenderer;

    SpriteAnimation activeAnimation;

    bool isPlaying = false;

    internal Sprite CurrentFrame { get; private set; }

    public void Play(string name)
    {
        if (spriteRenderer == null)
            spriteRenderer = GetComponent<SpriteRenderer>();

        foreach (SpriteAnimation animation in animations)
        {
            // If no name matches, the previously selected animation stays selected.
            if (animation.name == name)
            {
                activeAnimation = animation;
                break;
            }
        }

        if (activeAnimation != null && !isPlaying)
        {
            // an inactive object (a collected item) runs no coroutine, so it shows the first frame
            CurrentFrame = activeAnimation.frames[0];
            if (gameObject.activeInHierarchy)
                StartCoroutine(PlayAnimation());
        }
    }

    public void Stop()
    {
        // The coroutine ends at its next loop check, after the current frame's wait.
        isPlaying = false;
    }

    IEnumerator PlayAnimation()
    {
        isPlaying = true;

        var time = 0f;
        var frames = activeAnimation.frames.Count;

        while (isPlaying)
        {
            // The counter cycles from 0 to frames-1, so 3 frames show 0, 1, 2, 0; the wait uses
            // scaled time, so frames hold while Time.timeScale is zero.
            CurrentFrame = activeAnimation.frames[Mathf.FloorToInt(time % frames)];

            if (spriteRenderer.sprite != CurrentFrame)
                spriteRenderer.sprite = CurrentFrame;

            time += 1;

            if (time >= frames)
                time = 0;

            yield return new WaitForSeconds(activeAnimation.frameLength);
        }

        isPlaying = false;

    }

    [System.Serializable]
    public class SpriteAnimation
    {
        public string name;
        public float frameLength; // 0 .. 1 usually
        public List<Sprite> frames;
    }
}
