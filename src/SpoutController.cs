/*
 * Draws the falling stream during a pour. Show places the sprite at the lip, uses height as its Y
 * scale, tints it and resumes a looping width pulse. Hide pauses the pulse and deactivates it.
 */
using DG.Tweening;
using UnityEngine;


public class SpoutController : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;

    private Tweener anim;

    private void Awake() 
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        // Built once and kept paused; the yoyo loop pulses X scale toward 0.7 each half second.
        anim = transform.DOScaleX(0.7f, 0.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear).Pause();
        spriteRenderer.enabled = false;
    }

    public void Show(Vector3 position, float height, Color color)
    {
        transform.position = position;
        transform.localScale = new Vector3(transform.localScale.x, height, transform.localScale.z);
        spriteRenderer.enabled = true;
        spriteRenderer.color = color;
        gameObject.SetActive(true);
        anim.Play();
    }

    public void Hide()
    {
        anim.Pause();
        gameObject.SetActive(false);
        spriteRenderer.enabled = false;
    }
}
