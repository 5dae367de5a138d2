/*
 * Drives tutorial hints: a pulsing label and a pointing hand placed over the bottles. Awake builds
 * looping scale tweens, starts the game timer, and leaves both text tweens paused. OnEnable
 * subscribes to OnFirstGuideUpdate and, on the first level, restarts the animations and positions
 * the hand under the first bottle. An update with index 0 moves the hand to the second bottle, and
 * any other index hides the first-level guide. BottleGuideDisplay separately shows a full-bottle
 * or wrong-colour tip.
 */
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;

public class GuideController : Singleton<GuideController>
{
    [SerializeField]
    private TextMeshProUGUI guideText;

    [SerializeField]
    public TextMeshProUGUI firstLevelGuide;

    private Tweener textAnim;
    private Tweener firstTextAnim;
    private Tweener handAnim;
    private Sequence handMoveAnim;
    private Coroutine handEffectRoutine;

    [SerializeField]
    public GameObject hand1;

    void Awake()
    {
        // SetLoops(-1, Yoyo) makes each tween grow to 1.2 and shrink back forever. Pause keeps it
        // idle until Restart is called.
        textAnim = guideText.DOScale(1.2f, 1f).SetLoops(-1, LoopType.Yoyo).Pause();
        firstTextAnim = firstLevelGuide.DOScale(1.2f, 1f).SetLoops(-1, LoopType.Yoyo).Pause();
        handAnim = hand1.transform.DOScale(1.4f, 0.6f).SetLoops(-1, LoopType.Yoyo);
        TimeController.StartGame();

    }
    void OnEnable()
    {
        Messenger<int>.AddListener("OnFirstGuideUpdate", FirstGuideTextUpdate);
        guideText.gameObject.SetActive(false);
        FirstLevelGuide();
    }

    void OnDisable()
    {
        Messenger<int>.RemoveListener("OnFirstGuideUpdate", FirstGuideTextUpdate);
        StopAllCoroutines();
    }

    void FirstGuideTextUpdate(int index)
    {
        if (index == 0)
        {
            firstLevelGuide.text = I2.Loc.ScriptLocalization.idt_Pour;
            // Stops the initial HandEffect if it is still in its 0.8 s wait. Otherwise it could
            // put the hand back under the first bottle after this move.
            if (handEffectRoutine != null)
            {
                StopCoroutine(handEffectRoutine);
                handEffectRoutine = null;
            }
            StartCoroutine(HandMoveEffect());
        }
        else
        {
            firstLevelGuide.gameObject.SetActive(false);
            firstTextAnim.Pause();
        }
    }

    public void BottleGuideDisplay()
    {
        // Each tip shows at most twice per saved record, and only on level indices below 5.
        // bottleFull and colorWrong rise on every display, and the check fails once they reach 2.
        if ((GameController.IsBottleFull && RecordManager.RecordData.bottleFull < 2) ||
        (GameController.IsColorWrong && RecordManager.RecordData.colorWrong < 2))
        {
            if (GameController.CurLevelIndex < 5)
            {
                textAnim.Restart();
                guideText.gameObject.SetActive(true);
                if (GameController.IsBottleFull)
                {
                    guideText.text = I2.Loc.ScriptLocalization.idt_tip1;
                    RecordManager.RecordData.bottleFull++;
                }
                else
                {
                    guideText.text = I2.Loc.ScriptLocalization.idt_tip2;
                    RecordManager.RecordData.colorWrong++;
                }
                return;
            }

        }
        // Any case that shows no tip falls through here and hides the tip text, the hand and their
        // animations.
        guideText.gameObject.SetActive(false);
        hand1.SetActive(false);
        handAnim.Pause();
        textAnim.Pause();
    }

    IEnumerator HandEffect()
    {
        yield return new WaitForSeconds(0.8f);
        Vector3 handPos = hand1.transform.position;
        hand1.transform.position = new Vector3(BottlesManager.bottleControllers[0].transform.position.x,
                BottlesManager.bottleControllers[0].transform.position.y - BottlesManager.bottleControllers[0].transform.GetChild(8).GetComponent<SpriteRenderer>().bounds.size.y / 2,
                handPos.z);
        hand1.SetActive(true);
        firstLevelGuide.gameObject.SetActive(true);
    }

    IEnumerator HandMoveEffect()
    {
        yield return new WaitForSeconds(0.2f);
        Vector3 handPos = hand1.transform.position;
        // Only x changes: the hand keeps the height HandEffect gave it and slides sideways to the
        // second bottle.
        handPos = new Vector3(BottlesManager.bottleControllers[1].transform.position.x, handPos.y, handPos.z);
        hand1.transform.position = handPos;
        hand1.SetActive(true);
    }

    private void FirstLevelGuide()
    {
        if (RecordManager.RecordData.CurLevelIndex == 0)
        {
            firstTextAnim.Restart();
            handAnim.Restart();
            handEffectRoutine = StartCoroutine(HandEffect());
        }

    }
}
