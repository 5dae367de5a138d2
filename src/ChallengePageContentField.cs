/*
 * One reward slot on the challenge page, which ChallengePage switches between three visual states:
 * claimed, available and default. Each state sets every UIEffect under the slot. It also toggles
 * the envelope, check mark, highlight and claim button.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Coffee.UIEffects;

public class ChallengePageContentField : MonoBehaviour
{
    [SerializeField] public TextMeshProUGUI indexText;
    [SerializeField] public TextMeshProUGUI rewardText;
    [SerializeField] public Image undoImage;
    [SerializeField] public Image bottleImage;
    [SerializeField] public Image availableImage;
    [SerializeField] public Image redEnvelopeImage;
    [SerializeField] private Button btnGet;
    [SerializeField] private Image check;

    private UIEffect[] uiEffects;
    void Awake()
    {
        // GetComponentsInChildren also returns a UIEffect on this object itself. The state methods
        // loop over this array, so Awake must run before they are called.
        uiEffects = GetComponentsInChildren<UIEffect>();
    }

    public void RewardGetStatus()
    {
        foreach(UIEffect effect in uiEffects)
        {
            // Factor 1 applies the effect in full to mark a claimed slot; the other two states set
            // it back to 0.
            effect.effectFactor = 1;
        }
        redEnvelopeImage.enabled = false;
        check.enabled = true;
        btnGet.interactable = false;
        availableImage.enabled = false;
    }

    public void NowAvailable()
    {
        foreach (UIEffect effect in uiEffects)
        {
            effect.effectFactor = 0;
        }
        redEnvelopeImage.enabled = true;
        btnGet.interactable = true;
        check.enabled = false;
        availableImage.enabled = true;
    }

    public void DefaultStatus()
    {
        foreach (UIEffect effect in uiEffects)
        {
            effect.effectFactor = 0;
        }
        redEnvelopeImage.enabled = true;
        btnGet.interactable = false;
        check.enabled = false;
        availableImage.enabled = false;
    }
}
