/*
 * Drives a wallet panel that lists cash-out tiers from the level database, shows progress toward
 * each tier by the recorded ad-view count, and sends withdraw requests. Opening the panel fades
 * and scales it in, builds or refreshes the tier rows, and, when the current level index is above
 * 1, shows an interstitial ad one second later. A tier's button withdraws only when its slider is
 * full. The server reply sets the info text; on success the tier is marked taken and the local
 * cash pool is lowered, and on any failure the ad count and cash are fetched again from the server
 * and the rows are redrawn. The rows in walletContentFields are matched to cashRules and GetRMB by
 * position.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using TMPro;
using System;
using I2.Loc;
using Jalnono.Tools;

public class WalletPage : UIBasePage
{
    [SerializeField]
    private Button closeBtn;
    [SerializeField]
    public TextMeshProUGUI cashPoolText;
    [SerializeField]
    public TextMeshProUGUI infoText;
    [SerializeField]
    public Transform infoTransform;
    [SerializeField]
    private Button recordText;
    [SerializeField]
    private List<WalletContentField> walletContentFields;
    [SerializeField]
    private GameObject walletContentField;
    [SerializeField]
    private Transform contentFieldFather;
    [SerializeField]
    public ScrollRect myScrollRect;
    [SerializeField]
    public float scrollPos = 1;

    /// <summary>
    /// Set during a refresh once the first unreached tier has been given partial progress, so each
    /// later unreached tier shows 0%.
    /// </summary>
    private bool isNowSlider;

    private RectTransform trans;
    private CanvasGroup canvasGroup;
    /// <summary>
    /// Rows are instantiated on the first refresh only; later refreshes reuse them.
    /// </summary>
    private bool hasInitialized = false;

    void Awake()
    {
        closeBtn.onClick.AddListener(Close);
        recordText.onClick.AddListener(RecordPageOpen);
        trans = GetComponent<RectTransform>();
        canvasGroup = GetComponent<CanvasGroup>();
        // The panel starts invisible and at zero scale so that the tweens in OnOpen animate it in
        // from nothing.
        trans.localScale = Vector3.zero;
        canvasGroup.alpha = 0;
    }

    public override void OnOpen()
    {
        // SetUpdate(true) runs these DOTween tweens on unscaled time, so they play even while
        // Time.timeScale is zero.
        canvasGroup.DOFade(1f, 0.5f).SetUpdate(true);
        trans.DOScale(1f, 0.3f).SetUpdate(true);
        RefreshWalletContentField();
        if(GameController.CurLevelIndex > 1)
            StartCoroutine(ShowAD());
    }
    IEnumerator ShowAD()
    {
        // WaitForSeconds counts scaled game time before the ad is requested.
        yield return new WaitForSeconds(1f);
        AdsManager.ShowInterstitial("In_Level");
        // On a vertical ScrollRect, a normalized position of 1 is the top, which is the default
        // value of scrollPos.
        myScrollRect.verticalNormalizedPosition = scrollPos;
        // Stops every coroutine on this component, including any other ShowAD still waiting.
        StopAllCoroutines();
    }

    public void Close()
    {
        AudioController.PlaySound(AudioController.Sounds.Click);
        myScrollRect.verticalNormalizedPosition = scrollPos;
        // The page is closed through UIController only after the shrink tween has finished.
        trans.DOScale(0f, 0.3f).SetUpdate(true).OnComplete(delegate
        {
            UIController.Close(UIPageId.Wallet);
        });
    }

    private void OnSelectContentField(int index)
    {
        // Only a full slider can withdraw, and RefreshWalletContentField sets a value of 1 only on
        // tiers that are reached and not yet taken.
        if (walletContentFields[index].persentageSlider.value != 1)
            return;
        // Cash is stored in hundredths, so a rule with cash 50 requests 0.5. The callback gets a
        // success flag for the call itself, plus a status carrying an ec code and a status code.
        AppManager.Withdraw(GameController.LevelDatabase.cashRules[index].degree, GameController.LevelDatabase.cashRules[index].cash * 0.01f, delegate (bool success, WithdrawStatus status)
         {
             if (!success)
             {
                 infoText.text = ScriptLocalization.idt_WithdrawFailed;
             }
             else
             {
                 // A nonzero ec picks its own message, and any ec not listed shows a literal text.
                 if (status.ec != 0)
                 {
                     switch (status.ec)
                     {
                         case 1:
                             infoText.text = ScriptLocalization.idt_Withdrawec1;
                             break;
                         case 2:
                             infoText.text = ScriptLocalization.idt_Withdrawec2;
                             break;
                         case -1:
                             infoText.text = ScriptLocalization.idt_Withdrawec_1;
                             break;
                         case -3:
                             infoText.text = ScriptLocalization.idt_Withdrawec_3;
                             break;
                         case -4:
                             infoText.text = ScriptLocalization.idt_Withdrawec_4;
                             break;
                         case -6:
                             infoText.text = ScriptLocalization.idt_Withdrawec_6;
                             break;
                         case -7:
                             infoText.text = ScriptLocalization.idt_Withdrawec_7;
                             break;
                         default:
                             infoText.text = "wrong ec";
                             break;
                     }
                 }
                 else
                 {
                     // When ec is 0, the status code decides the outcome, and only 0 counts as a
                     // completed withdrawal.
                     switch (status.status)
                     {
                         // Success hides the row, marks the tier as taken in GetRMB, subtracts the
                         // same amount from the pool, saves, and shows the pool rounded to two
                         // decimals.
                         case 0:
                             GameController.Instance.sliderAimValue = 0;
                             GameController.Instance.isWithdraw = true;
                             walletContentFields[index].gameObject.SetActive(false);
                             RecordManager.RecordData.GetRMB[index] = true;
                             RecordManager.RecordData.CashPool -= GameController.LevelDatabase.cashRules[index].cash * 0.01f;
                             RecordManager.Instance.Save();
                             cashPoolText.text = Math.Round(RecordManager.RecordData.CashPool, 2).ToString() + ScriptLocalization.idt_RMB;
                             infoText.text = ScriptLocalization.idt_Withdrawstatus0;
                             AnalyticsManager.OnTotalCashChanged(GameController.LevelDatabase.cashRules[index].cash * 0.01f);
                             AudioController.PlaySound(AudioController.Sounds.Withdrawal);
                             break;
                         case -1:
                             infoText.text = ScriptLocalization.idt_Withdrawstatus_1;
                             break;
                         case -2:
                             infoText.text = ScriptLocalization.idt_Withdrawstatus_2;
                             break;
                         case -3:
                             infoText.text = ScriptLocalization.idt_Withdrawstatus_3;
                             break;
                         case -4:
                             // The level shown is levellimit + 1, so a levellimit of 9 displays
                             // 10.
                             infoText.text = ScriptLocalization.idt_WanCheng + (GameController.LevelDatabase.cashRules[index].levellimit + 1).ToString() + ScriptLocalization.idt_GUAN + ScriptLocalization.idt_CaiTiXian;
                             break;
                         case -5:
                             infoText.text = ScriptLocalization.idt_Withdrawstatus_5;
                             break;
                         case -6:
                             infoText.text = ScriptLocalization.idt_Withdrawstatus_6;
                             break;
                         default:
                             infoText.text = "wrong status number";
                             break;
                     }
                 }
             }

             // Every outcome other than full success fetches player data again. Local ad count and
             // cash pool are overwritten and the rows redrawn only when that fetch succeeds with
             // ec 0.
             if (!success || status.ec != 0 || status.status != 0)
             {
                 AppManager.GetPlayerData(delegate (bool s, PlayerData playerData)
                 {
                     if (s)
                     {
                         if (playerData.ec == 0)
                         {
                             RecordManager.RecordData.totalADNum = playerData.data.videonum;
                             RecordManager.RecordData.CashPool = playerData.data.totalcash;
                             RecordManager.Instance.Save();
                             RefreshWalletContentField();
                         }
                     }
                 });
             }
             // Runs for every reply, once infoText has been set; the resync fetch above finishes
             // later.
             InfoTextMove();
         });
    }

    public void RefreshWalletContentField()
    {
        if (!hasInitialized)
        {
            hasInitialized = true;
            // One row is made per cash rule, so row i belongs to rule i.
            for (int i = 0; i < GameController.LevelDatabase.cashRules.Count; i++)
            {
                CashRuleData rule = GameController.LevelDatabase.cashRules[i];
                // Passing true keeps the prefab's world position under the parent; the scale is
                // reset to one afterwards.
                GameObject go = Instantiate(walletContentField, contentFieldFather, true);
                go.transform.localScale = Vector3.one;
                WalletContentField component = go.GetComponent<WalletContentField>();
                // Dividing by 100 gives the display amount, for example 150 becomes 1.5.
                component.rmbText.text = (rule.cash / 100f).ToString() + ScriptLocalization.idt_RMB;

                // Copying i gives each listener its own value; a lambda that captured the for-loop
                // variable directly would see its final value.
                int index = i;
                component.getCashBtn.onClick.AddListener(() =>
                {
                    OnSelectContentField(index);
                });

                walletContentFields.Add(component);
            }
        }
        cashPoolText.text = Math.Round(RecordManager.RecordData.CashPool, 2).ToString() + ScriptLocalization.idt_RMB;
        isNowSlider = false;
        // Each row ends in one of three states: hidden (reached and taken), full and claimable
        // (reached but not taken), or showing partial progress or 0% (not reached).
        for (int i = 0; i < walletContentFields.Count; i++)
        {
            // Child 1 of the button is hidden first, and it is shown again only for claimable
            // tiers.
            walletContentFields[i].getCashBtn.transform.GetChild(1).gameObject.SetActive(false);
            if (RecordManager.RecordData.totalADNum >= GameController.LevelDatabase.cashRules[i].videonumlimiit)
            {
                if (RecordManager.RecordData.GetRMB[i])
                {
                    walletContentFields[i].gameObject.SetActive(false);
                }
                else
                {
                    walletContentFields[i].persentageSlider.value = 1;
                    walletContentFields[i].persentageText.text = "100%";
                    walletContentFields[i].getCashBtn.transform.GetChild(1).gameObject.SetActive(true);
                }
            }
            else
            {
                if (!isNowSlider && RecordManager.RecordData.totalADNum < GameController.LevelDatabase.cashRules[i].videonumlimiit)
                {
                    isNowSlider = true;
                    // Progress is counted from the previous tier's threshold. With thresholds 5
                    // and 15 and 9 ads, the second tier shows (9-5)/(15-5) = 0.4. With 3 ads, the
                    // first tier shows 3/5 = 0.6.
                    if (i == 0)
                        walletContentFields[i].persentageSlider.value = (float)RecordManager.RecordData.totalADNum / GameController.LevelDatabase.cashRules[i].videonumlimiit;
                    else
                        walletContentFields[i].persentageSlider.value = (float)(RecordManager.RecordData.totalADNum - GameController.LevelDatabase.cashRules[i - 1].videonumlimiit) / (GameController.LevelDatabase.cashRules[i].videonumlimiit - GameController.LevelDatabase.cashRules[i - 1].videonumlimiit);
                    // The cast truncates, so 0.999 shows as 99%.
                    walletContentFields[i].persentageText.text = ((int)(walletContentFields[i].persentageSlider.value * 100)).ToString() + "%";
                    // Records which tier is currently in progress; this is not saved here.
                    RecordManager.RecordData.nowWalletContentIndex = i;
                }
                else
                {
                    walletContentFields[i].persentageSlider.value = 0;
                    walletContentFields[i].persentageText.text = "0%";
                }
            }
        }
    }

    public void RecordPageOpen()
    {
        UIController.Open(UIPageId.Record);
    }

    public void InfoTextMove()
    {
        infoTransform.gameObject.SetActive(true);
        // Moves the info text up 0.4 world units over 0.6 seconds on scaled time, then moves it
        // back by the same offset and hides it, so the next call starts from the original spot.
        infoTransform.DOBlendableMoveBy(new Vector3(0, 0.4f, 0) , 0.6f).OnComplete(() => { infoTransform.position -= new Vector3(0, 0.4f, 0); infoTransform.gameObject.SetActive(false); });
    }

}
