/*
 * Inspector data for a paged animation: frame rate, looping flag and the pages.
 */
using UnityEngine;

public class AnimatedPage : MonoBehaviour
{
    public float fps;
    public bool repeat = true;
    public Page[] pages;
}
