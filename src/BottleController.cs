/*
 * Drives one bottle of the pouring puzzle: it holds colored layers and draws them through a shader
 * with four layer slots. PourTo moves the totals between two bottles at once. MoveBottleToTarget
 * then builds a tween sequence that moves and tilts the source over the target, runs a coroutine
 * that shifts liquid frame by frame, and brings the source back. While a bottle is not idle,
 * Update recomputes its shader heights every frame, and the end of the sequence checks the level
 * for completion. Init and ResetLayers prepare a bottle before it is used, and ActiveBottleCount
 * is shared by all bottles.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using WaterPuzzle;

public class BottleController : MonoBehaviour
{
    /// <summary>
    /// Shader ids for _Layer1Color to _Layer4Color, cached in Awake.
    /// </summary>
    private readonly int[] colorProperties = new int[4];

    /// <summary>
    /// Ids for the matching surface heights; the index lines up with Layers.
    /// </summary>
    private readonly int[] heightProperties = new int[4];

    /// <summary>
    /// Layers run from bottom to top, so the last entry is the surface.
    /// </summary>
    private readonly List<WaterLayer> Layers = new List<WaterLayer>(4);

    [SerializeField]
    private Transform topLeftPivot;

    [SerializeField]
    private Transform topRightPivot;

    [SerializeField]
    private Transform bottomLeftPivot;

    [SerializeField]
    private Transform bottomRightPivot;

    /// <summary>
    /// Pivots in use: the right pair by default and the left pair when pouring into a target left
    /// of x=0. They set the liquid height and the tilt point.
    /// </summary>
    private Transform curTopPivot;

    private Transform curBottomPivot;

    [SerializeField]
    private SpriteRenderer wave;

    [SerializeField]
    private SpriteMask waveMask;

    [SerializeField]
    private SpriteRenderer water;

    [SerializeField]
    private SpriteRenderer bottle;

    [SerializeField]
    private Transform bubble;

    [SerializeField]
    private Transform bubbleMask;

    [SerializeField]
    private Vector3 selectMoveOffset = new Vector3(0.0f, 0.25f, 0.0f);

    [SerializeField]
    private float moveDuration = 0.5f;

    /// <summary>
    /// Local Y of the liquid surface, set by UpdateColorHeight and used for the wave, the bubble
    /// mask and the tilt angle.
    /// </summary>
    private float waterLevel = -10f;

    private Material waveMat;

    /// <summary>
    /// Share of the pivot height kept empty above a full bottle: 0.2 upright, tweened to 0 while
    /// tilted so the liquid reaches the lip.
    /// </summary>
    private float topSpacePercent = 0.2f;

    private Sequence pourSequence;

    private float bubbleTimer;

    public BottleState State { get; private set; }

    /// <summary>
    /// Counts bottles inside a pour sequence across all bottles. MoveBottleToTarget raises it, and
    /// the sequence's end or ResetLayers lowers it.
    /// </summary>
    public static int ActiveBottleCount { get; private set; }

    public const float MaxAmount = 4.00f;

    private static readonly int shaderColorId = Shader.PropertyToID("_Color");

    /// <summary>
    /// Amount the bottle will hold once pending pours finish. PourTo changes it at once, so IsFull
    /// and IsDone see the outcome before the animation ends.
    /// </summary>
    public float DestTotalAmount { get; private set; }

    /// <summary>
    /// The 0.01 tolerance absorbs float drift left by the per-frame transfers.
    /// </summary>
    public bool IsFull => Mathf.Abs(DestTotalAmount - MaxAmount) <= 0.01f;

    public bool IsEmpty => Layers.Count == 0;

    /// <summary>
    /// Solved means empty, or full with a single color.
    /// </summary>
    public bool IsDone => IsEmpty || (IsFull && Layers.Count == 1);

    public WaterLayer TopLayer
    {
        get
        {
            if (!IsEmpty)
            {
                return Layers[Layers.Count - 1];
            }
            // An empty bottle yields amount 0 and color index 0, so palette lookups still get an
            // index.
            return new WaterLayer(0.0f, 0);
        }
    }

    private void Awake()
    {
        // Renderer.material gives this renderer its own material instance, so wave color changes
        // touch only this bottle.
        waveMat = wave.GetComponent<Renderer>().material;
        curTopPivot = topRightPivot;
        curBottomPivot = bottomRightPivot;
        for (int index = 0; index < 4; ++index)
        {
            colorProperties[index] = Shader.PropertyToID("_Layer" + (index + 1) + "Color");
            heightProperties[index] = Shader.PropertyToID("_Layer" + (index + 1) + "Amount");
        }
    }

    [SerializeField]
    public Animator bottleAnimator;

    public void vibration()
    {
        // Feedback for a refused pour: a sound, Vibrate(20) and an animator shake; isVibration
        // stays true until VibrationEndEvent clears it.
        AudioController.PlaySound(AudioController.Sounds.PourNegeative);
        AudioController.Vibrate(20);
        bottleAnimator.Update(0f);
        bottleAnimator.enabled = true;
        bottleAnimator.SetTrigger("vibration");
        isVibration = true;
    }

    IEnumerator VibrationEnd()
    {
        yield return new WaitForSeconds(0.3f);
        bottleAnimator.enabled = false;
        transform.rotation = Quaternion.identity;
    }
    public bool isVibration = false;

    void VibrationEndEvent()
    {
        // Stops the shake animation and straightens the bottle.
        bottleAnimator.enabled = false;
        transform.rotation = Quaternion.identity;
        isVibration = false;
    }

    private Vector3 originPos;

    private void Update()
    {
        // Bubbles toggle every 5 to 9 whole seconds, because integer Random.Range excludes its
        // upper bound.
        bubbleTimer -= Time.deltaTime;
        if (bubbleTimer <= 0.0)
        {
            bubble.gameObject.SetActive(!bubble.gameObject.activeSelf);
            bubbleTimer += UnityEngine.Random.Range(5, 10);
        }
        // Idle bottles skip the height updates, so ResetLayers and the end of a pour call them
        // directly.
        if (State == BottleState.Idle)
            return;
        // A receiving bottle hides its wave once almost nothing is still pending.
        if (State == BottleState.PourIn && opAmount <= 0.0100000007450581)
        {
            wave.gameObject.SetActive(false);
            wave.transform.position = Vector3.zero;
        }
        UpdateBottleCapacity();
        UpdateColorHeight();
    }

    public void Init()
    {
        // Stops any running tween, pour sequence and coroutine, and straightens the bottle. It
        // then records originPos, which the return phase moves back to, so the bottle must already
        // be in place.
        bottleAnimator.enabled = false;
        transform.DOKill();
        pourSequence.Kill();
        StopAllCoroutines();
        transform.rotation = Quaternion.Euler(Vector3.zero);
        originPos = transform.position;
        string BottleName = RecordManager.RecordData.SelectedBottleName;
        if (!string.IsNullOrEmpty(BottleName))
        {
            ChangeSkin(BottleName);
        }
    }

    public void ResetLayers(int bottleIndex)
    {
        wave.gameObject.SetActive(false);
        // A pour cut short by a rebuild gives its count back here; Init then kills its sequence.
        if (State == BottleState.MoveTo || State == BottleState.PourOut || State == BottleState.MoveBack)
            ActiveBottleCount--;
        State = BottleState.Idle;
        DestTotalAmount = 0.0f;
        topSpacePercent = 0.2f;
        opAmount = 0.0f;
        pourInBottleCount = 0;
        // Level data lists layers top first, so reading it backward puts the bottom layer at index
        // 0.
        Layers.Clear();
        // Bottles at or beyond FullBottleCount start empty.
        if (bottleIndex < GameController.LevelData.FullBottleCount)
        {
            BottleData bottleData = GameController.LevelData.BottleData[bottleIndex];
            for (int index = bottleData.WaterLayers.Count - 1; index >= 0; --index)
            {
                Layers.Add(bottleData.WaterLayers[index]);
                DestTotalAmount += bottleData.WaterLayers[index].Amount;
            }
        }
        realCapacity = DestTotalAmount;
        // Colors and heights are pushed here because Update skips idle bottles.
        UpdateMatColor();
        UpdateBottleCapacity();
        UpdateColorHeight();
    }


    public void ChangeSkin(string bottleId)
    {
        BottleSkinData skinData = GameController.LevelDatabase.GetSkinDataByName(bottleId);

        if (skinData != null)
        {
            Sprite bottleSprite = skinData.BottleSprite;
            Sprite waterSprite = skinData.WaterSprite;
            // The skin applies only when both sprites exist. The wave mask takes the water sprite,
            // so the wave is clipped to the liquid shape.
            if (bottleSprite != null && waterSprite != null)
            {
                bottle.sprite = bottleSprite;
                water.sprite = waterSprite;
                waveMask.sprite = waterSprite;
            }
        }
    }

    public void UpdateMatColor()
    {
        Color[] palette = GameController.LevelDatabase.Palette;
        for (int index = 0; index < Layers.Count; ++index)
        {
            water.material.SetColor(colorProperties[index], palette[Layers[index].ColorIndex]);
        }
        if (Layers.Count > 0)
        {
            // Unused slots take the top layer's color; an empty bottle leaves them as they were.
            for (int index = Layers.Count; index < 4; ++index)
            {
                water.material.SetColor(colorProperties[index], palette[TopLayer.ColorIndex]);
            }
        }
        // The wave shows the surface color, which is palette index 0 when the bottle is empty.
        waveMat.SetColor(shaderColorId, palette[TopLayer.ColorIndex]);
    }

    private float realCapacity;

    private float opAmount;

    private int pourInBottleCount;

    private void UpdateBottleCapacity()
    {
        // Sets the amount mapped to the full liquid height. Upright or receiving, that is a full
        // bottle's MaxAmount; while pouring out, it is the current content, so the liquid fills
        // the tilted bottle. In MoveTo and MoveBack the sequence tweens the value instead.
        if (State == BottleState.Idle || State == BottleState.PourIn)
        {
            realCapacity = MaxAmount;
        }
        else
        {
            if (State != BottleState.PourOut)
                return;
            realCapacity = 0.0f;
            foreach (WaterLayer layer in Layers)
                realCapacity += layer.Amount;
        }
    }

    private void UpdateColorHeight()
    {
        // Example with pivots 2 apart and centred on the bottle, topSpacePercent 0.2 and capacity
        // 4: liquidHeight is 1.6, centreOffset 0.2 and an empty surface -1.0. Layers of 1 and 1
        // give -0.6, then -0.2, and a full 4 gives 0.6, which leaves 0.4 (20%) below the top
        // pivot.
        float pivotHeight = curTopPivot.transform.position.y - curBottomPivot.transform.position.y;
        float liquidHeight = (1f - topSpacePercent) * pivotHeight;
        float halfTopSpace = topSpacePercent * pivotHeight * 0.5f;
        float centreOffset = halfTopSpace + ((transform.position.y - (curTopPivot.transform.position.y + curBottomPivot.transform.position.y) * 0.5f));
        float filledAmount = 0.0f;
        float surfaceY = -0.5f * liquidHeight - centreOffset;
        for (int index = 0; index < Layers.Count; ++index)
        {
            filledAmount += Layers[index].Amount;
            // Zero capacity would divide by zero, so the surface stays at the bottom.
            if (realCapacity > 0.0)
                surfaceY = (filledAmount / realCapacity - 0.5f) * liquidHeight - centreOffset;
            water.material.SetFloat(heightProperties[index], surfaceY);
        }
        // Unused slots share the top surface height, so they have no thickness.
        for (int index = Layers.Count; index < 4; ++index)
            water.material.SetFloat(heightProperties[index], surfaceY);
        waterLevel = surfaceY;
        // Counter-rotating the wave by the bottle's Z angle keeps the surface level while tilted,
        // and its position is rotated the same way.
        Quaternion quaternion = Quaternion.Euler(0.0f, 0.0f, -transform.rotation.eulerAngles.z);
        wave.transform.localRotation = quaternion;
        wave.transform.localPosition = quaternion * new Vector3(wave.transform.localPosition.x, waterLevel, wave.transform.localPosition.z);
        // Mask height follows the liquid depth above the bottom: a surface at -0.2 with pivot
        // height 2 gives 0.8.
        bubbleMask.localScale = new Vector3(1, waterLevel + pivotHeight * 0.5f, 1);
    }

    /// <summary>
    /// A relative, blendable move, so select and deselect must come in pairs to return to the
    /// start.
    /// </summary>
    public void OnSelect() => transform.DOBlendableMoveBy(selectMoveOffset, 0.2f);

    public void OnDeselect() => transform.DOBlendableMoveBy(-selectMoveOffset, 0.2f);

    public void PourTo(BottleController target, int colorIndex, float amount, bool isUndo)
    {
        // opAmount counts volume still to leave this bottle. Both totals change now, before any
        // animation.
        opAmount = opAmount + amount;
        target.DestTotalAmount += amount;
        DestTotalAmount -= amount;
        // The target starts a new empty layer unless its surface already has this color.
        if (target.Layers.Count == 0 || target.TopLayer.ColorIndex != colorIndex)
            target.Layers.Add(new WaterLayer(0.0f, colorIndex));
        UpdateMatColor();

        target.UpdateMatColor();
        // Undo applies at once with no animation: the pending volume comes off this top layer and
        // goes onto the target's.
        if (isUndo)
        {
            target.opAmount += amount;
            Layers[Layers.Count - 1] = new WaterLayer(TopLayer.Amount - opAmount, colorIndex);
            // A top layer left at 0.5 or less is dropped as emptied.
            if (TopLayer.Amount <= 0.5f)
                Layers.RemoveAt(Layers.Count - 1);
            opAmount = 0.0f;
            target.Layers[target.Layers.Count - 1] = new WaterLayer(target.TopLayer.Amount + target.opAmount, colorIndex);
            target.opAmount = 0.0f;
            UpdateColorHeight();
            target.UpdateColorHeight();
        }
        else
            MoveBottleToTarget(target, amount);
    }

    private void MoveBottleToTarget(BottleController target, float amount)
    {
        ActiveBottleCount++;
        State = BottleState.MoveTo;
        target.opAmount = target.opAmount + amount;
        target.State = BottleState.PourIn;
        target.pourInBottleCount++;
        // A target left of x=0 uses the left pivots, and the angles are negated below.
        curTopPivot = target.transform.position.x < 0f ? topLeftPivot : topRightPivot;
        curBottomPivot = target.transform.position.x < 0f ? bottomLeftPivot : bottomRightPivot;
        // Angle between the horizontal and the line from the surface to the lip, folded into the
        // range 0 to 90 degrees.
        float bottleAngle = Vector3.Angle(Vector3.right, curTopPivot.localPosition - new Vector3(0.0f, waterLevel, 0.0f));
        if (bottleAngle > 90f)
            bottleAngle = 180f - bottleAngle;
        // PourTo already took amount off DestTotalAmount and added it to opAmount, so this is the
        // content before the pour. Pouring 2 of 4 tilts the bottle through half of the remaining
        // 90 - bottleAngle.
        float totalAmount = DestTotalAmount + opAmount;
        float pourAngle = (90.0f - bottleAngle) * (amount / totalAmount);
        // With moveDuration 0.5, pouring 2 lasts 1 second.
        float pourDuration = moveDuration * amount;
        // Aim point 2 units above the target, shifted slightly in x by side; z -1 draws the
        // pouring bottle in front.
        Vector3 pourPosition = target.transform.position + new Vector3(target.transform.position.x < 0.0 ? 0.1f : -0.120000004768372f, 2f, -1f);
        float pivotAngle = Vector3.Angle(new Vector3(0.0f, curTopPivot.transform.localPosition.y, 0.0f), curTopPivot.transform.localPosition);
        float lipAngle = (90.0f - bottleAngle - pivotAngle) * Mathf.Deg2Rad;
        float pivotDistance = Vector3.Distance(curTopPivot.position, transform.position);
        // Offset of the lip from the bottle origin after tilting. Subtracting it below puts the
        // lip, not the origin, at the aim point.
        float lipOffsetX = Mathf.Cos(lipAngle) * pivotDistance;
        float lipOffsetY = Mathf.Sin(lipAngle) * pivotDistance;
        if (target.transform.position.x < 0.0)
        {
            lipOffsetX = -lipOffsetX;
            bottleAngle = -bottleAngle;
            pourAngle = -pourAngle;
        }
        pourPosition.x -= lipOffsetX;
        pourPosition.y -= lipOffsetY;
        wave.gameObject.SetActive(true);
        SpoutController spout = BottlesManager.SpoutPool.GetPooledObject(true).GetComponent<SpoutController>();
        // Phase one moves and tilts the bottle while top space shrinks to 0 and realCapacity goes
        // to the content, so the liquid fills the tilted bottle up to the lip.
        pourSequence = DOTween.Sequence().Append(transform.DOMove(pourPosition, moveDuration)).Join(transform.DORotate(bottleAngle * Vector3.back, moveDuration).SetRelative()).Join(DOTween.To(() => topSpacePercent, x => topSpacePercent = x, 0.0f, moveDuration)).Join(DOTween.To(() => realCapacity, x => realCapacity = x, totalAmount, moveDuration)).AppendCallback(() =>
        {
            State = BottleState.PourOut;
            // The stream runs from this lip to 0.1 above the target's bottom pivot, tinted with
            // the top color.
            spout.Show(curTopPivot.position, curTopPivot.position.y - target.curBottomPivot.position.y - 0.1f, GameController.LevelDatabase.Palette[TopLayer.ColorIndex]);
            target.wave.gameObject.SetActive(true);
            // The whole part of amount picks the clip: 2.0 selects index 1.
            AudioController.PlaySound(AudioController.Sounds.Pour[(int)amount - 1]);
            IEnumerator Cor()
            {
                // Per-second rates that spread the whole amount and the extra tilt over
                // pourDuration.
                float spoutChange = pourAngle / pourDuration;
                float amountChange = amount / pourDuration;
                // The loop counts down the captured pourDuration, while the sequence's interval
                // was fixed from its value when built. It stops early if State turns Idle.
                while (State != BottleState.Idle && pourDuration > 0)
                {
                    pourDuration = pourDuration - Time.deltaTime;
                    float _deltaAmount = Time.deltaTime * amountChange;
                    Layers[Layers.Count - 1] = new WaterLayer(TopLayer.Amount - _deltaAmount, TopLayer.ColorIndex);
                    opAmount = opAmount - _deltaAmount;
                    // Each step moves volume from this top layer to the target's and lowers both
                    // pending counts by the same amount.
                    target.Layers[target.Layers.Count - 1] = new WaterLayer(target.TopLayer.Amount + _deltaAmount, target.TopLayer.ColorIndex);
                    target.opAmount -= _deltaAmount;
                    // Rotating about the lip keeps the start of the stream in place.
                    transform.RotateAround(curTopPivot.position, Vector3.back, Time.deltaTime * spoutChange);
                    yield return null;
                }

                // Frame-timing residue under 0.05 is cleared on both bottles.
                if (opAmount < 0.05f)
                {
                    opAmount = 0f;
                    target.opAmount = 0f;
                }
                if (TopLayer.Amount <= 0.5f)
                    Layers.RemoveAt(Layers.Count - 1);

            }
            StartCoroutine(Cor());
        }).AppendInterval(pourDuration).AppendCallback(() =>
        {
            spout.Hide();
            // The stream ends. The appended return phase then restores position, rotation, top
            // space 0.2 and full-bottle capacity.
            State = BottleState.MoveBack;
            wave.gameObject.SetActive(false);
        }).Append(transform.DOMove(originPos, moveDuration)).Join(transform.DORotate(Vector3.zero, moveDuration)).Join(DOTween.To(() => topSpacePercent, x => topSpacePercent = x, 0.2f, moveDuration)).Join(DOTween.To(() => realCapacity, x => realCapacity = x, MaxAmount, moveDuration)).AppendCallback(() =>
        {
            State = BottleState.Idle;
            // Idle again: the count drops and heights are refreshed once, since Update now skips
            // this bottle.
            ActiveBottleCount--;
            wave.transform.localPosition = Vector3.zero;
            UpdateMatColor();
            UpdateBottleCapacity();
            UpdateColorHeight();
            target.pourInBottleCount--;
            // The target celebrates only when the last pour into it ends and it is solved. From()
            // drops it in from 0.3 higher with a bounce.
            if (target.pourInBottleCount == 0 && target.IsDone)
            {
                Vector3 position = target.transform.position;
                position.y = target.curBottomPivot.transform.position.y;
                AudioController.PlaySound(AudioController.Sounds.FillUp);
                ParticleController.Play(ParticleController.ParticleDefine.completeParticle, position);
                target.transform.DOMoveY(target.transform.position.y + 0.3f, 0.4f).From().SetEase(Ease.OutBounce);
            }
        }).AppendInterval(0.4f).AppendCallback(() =>
        {
            // While another bottle is still pouring into the target, the target stays in PourIn.
            if (target.pourInBottleCount != 0)
                return;
            target.State = BottleState.Idle;
            // Finished lets the victory effects play only once.
            if (BottlesManager.Finished || !BottlesManager.IsDone)
                return;
            BottlesManager.Finished = true;
            ParticleController.Play(ParticleController.ParticleDefine.settleParticle, Vector3.zero);
            AudioController.PlaySound(AudioController.Sounds.Victory);
        }).AppendInterval(0.7f).AppendCallback(() =>
        {
            // After 0.7 more seconds the level ends if BottlesManager still reports done.
            if (!BottlesManager.IsDone)
                return;
            GameController.FinishLevel();
        });
    }
}
