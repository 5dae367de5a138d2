/*
 * Runs the bottles of the current level: it spawns them from a pool, lays them out in one or two
 * rows, and turns taps into pours. CheckHitBottle keeps the selected source bottle in static
 * state. A second tap on another bottle is checked by CanMove and, if allowed, pushed on
 * MoveOpStack and poured, so Undo can pour it back. InitBottlePool must run before InitBottles,
 * which replays a tween that slides the bottles out, rebuilds them and slides them back in.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

using Watermelon;

public class BottlesManager : Singleton<BottlesManager>
{
    /// <summary>
    /// Set when the extra empty bottle is granted; ResetBottles reads it to add that bottle again
    /// after a restart.
    /// </summary>
    public static bool ExtraEmptyBottleGetted { get; set; } = false;

    [SerializeField]
    private float scrollDuration = 0.3f;
    public static Pool BottlePool { get; private set; }

    public static Pool SpoutPool { get; private set; }

    /// <summary>
    /// Holds one entry per completed pour, newest on top. Its count is also the move count for
    /// step-limited challenge levels.
    /// </summary>
    public static Stack<BottleMoveData> MoveOpStack { get; } = new Stack<BottleMoveData>();

    public struct BottleMoveData
    {
        public BottleController Source;
        public BottleController Target;
        public int ColorIndex;
        public float Amount;
    }

    /// <summary>
    /// Active bottles in spawn order, which is the order LayoutBottles fills the rows and the index
    /// given to ResetLayers.
    /// </summary>
    public static readonly List<BottleController> bottleControllers = new List<BottleController>();

    static BottleController sourceBottle;

    Sequence spawnSequence;
    void Awake()
    {
        // Built once, paused and kept alive so Restart can replay it each level: move to x=-10,
        // rebuild, then move from x=10 back to 0.
        spawnSequence = DOTween.Sequence()
            .Append(transform.DOMoveX(-10, scrollDuration))
            .AppendCallback(() =>
                // 回收 并归位
                {
                    // The container sits at the origin during layout, so world points written as
                    // local positions land where computed. It is then moved to x=10 to slide in.
                    transform.position = Vector3.zero;
                    ReclaimBottlesToPool();
                    bottleControllers.Clear();
                    AudioController.PlaySound(AudioController.Sounds.PopUp);
                    int totalBottleCount = GameController.LevelData.FullBottleCount + GameController.LevelData.EmptyBottleCount;
                    for (int i = 0; i < totalBottleCount; i++)
                    {
                        SpawnBottle().ResetLayers(i);
                    }

                    LayoutBottles();
                    transform.position = new Vector3(10, 0, 0);
                })
            .Append(transform.DOMoveX(0f, scrollDuration))
            .SetRecyclable(true)
            .SetAutoKill(false)
            .Pause();
    }

    static int firstClick = 0;

    /// <summary>
    /// The pool starts at 14 bottles and grows on demand; a null prefab leaves BottlePool unset.
    /// </summary>
    public static void InitBottlePool(GameObject bottlePrefab)
    {
        if (bottlePrefab != null)
        {
            BottlePool = PoolManager.AddPool(new PoolSettings
            {
                name = "Bottle",
                type = Pool.PoolType.Single,
                objectsContainer = Instance.transform,
                singlePoolPrefab = bottlePrefab,
                poolSize = 14,
                autoSizeIncrement = true
            });
        }
    }

    public static void InitSpoutPool(GameObject spoutPrefab)
    {
        if (spoutPrefab != null)
            SpoutPool = PoolManager.AddPool(new PoolSettings
            {
                name = "Spout",
                type = Pool.PoolType.Single,
                objectsContainer = Instance.transform,
                singlePoolPrefab = spoutPrefab,
                poolSize = 4,
                autoSizeIncrement = true
            });
    }

    /// <summary>
    /// Clears the selection, undo history and finished flag; the bottles themselves are rebuilt
    /// later by the tween callback.
    /// </summary>
    public static void InitBottles()
    {
        Finished = false;
        sourceBottle = null;
        MoveOpStack.Clear();
        Instance.spawnSequence.Restart();
    }

    public static void ResetBottles()
    {
        InitBottles();
        if (ExtraEmptyBottleGetted)
            AddEmptyBottle();
    }

    public static void AddEmptyBottle()
    {
        ExtraEmptyBottleGetted = true;
        SpawnBottle().ResetLayers(bottleControllers.Count - 1);
        LayoutBottles();
    }

    public static BottleController SpawnBottle() //Actually only get one bottle from the pool
    {
        GameObject bottle = BottlePool.GetPooledObject(true);
        BottleController bottleController = bottle.GetComponent<BottleController>();

        bottleControllers.Add(bottleController);

        return bottleController;
    }

    /// <summary>
    /// Returns every pooled bottle, not just listed ones; the spawn callback clears the list right
    /// after.
    /// </summary>
    public static void ReclaimBottlesToPool() // Return all the objects from pool to pool 
    {
        BottlePool.ReturnToPoolEverything(true);
    }

    public static void LayoutBottles()// reset the position of the bottles on the screen
    {
        
        int number = bottleControllers.Count;
        int firstAmount;
        float firstStart, firstY, scrTop, firstGap;
        float secondStart, secondY, scrBottom, secondGap;

        WaterPuzzle.PuzzleDatabase levelDatabase = GameController.LevelDatabase;
        // Camera size is indexed by half the bottle count rounded up, e.g. 7 bottles use index 4.
        float targetCamSize = GameController.LevelDatabase.CameraSize[Mathf.CeilToInt(number * 0.5f)];
        var currentCamSize = CameraController.MainCamera.orthographicSize;
        // The target size is applied only while screen points are converted, so positions match
        // the final view. The old size is then restored and tweened to the target.
        CameraController.MainCamera.orthographicSize = targetCamSize;
        // Up to five bottles share one row at half screen height. More are split with the extra
        // one on top, e.g. 7 gives 4 at 66% height and 3 at 38%.
        if (number > 5)
        {
            firstAmount = Mathf.CeilToInt(number * 0.5f);
            // Gaps are equal at both edges and between bottles. With a 1080-pixel screen and 4
            // bottles 200 wide, (1080 - 800) / 5 = 56, so the first centre is at 56 + 100 = 156.
            firstGap = (Screen.width - firstAmount * levelDatabase.BottleSize.x) / (firstAmount + 1);
            firstStart = firstGap + levelDatabase.BottleSize.x * 0.5f;
            firstY = Screen.height * 0.66f;


            int secondAmount = Mathf.FloorToInt(number * 0.5f);
            secondGap = (Screen.width - secondAmount * levelDatabase.BottleSize.x) / (secondAmount + 1);
            secondStart = secondGap + levelDatabase.BottleSize.x * 0.5f;
            secondY = Screen.height * 0.38f;
        }
        else
        {
            firstAmount = number;
            firstGap = (Screen.width - firstAmount * levelDatabase.BottleSize.x) / (firstAmount + 1);
            firstStart = firstGap + levelDatabase.BottleSize.x * 0.5f;
            firstY = Screen.height * 0.5f;

            secondGap = secondStart = secondY = 0;
        }

        for (int i = 0; i < firstAmount; i++)
        {
            var bottle = bottleControllers[i];
            Vector3 worldPos = CameraController.MainCamera.ScreenToWorldPoint(new Vector3(firstStart, firstY, 0));
            // ScreenToWorldPoint with depth 0 returns the camera's z, so z is zeroed.
            worldPos.z = 0;
            bottle.transform.localPosition = worldPos;
            firstStart += levelDatabase.BottleSize.x;
            firstStart += firstGap;
        }
        for (int i = firstAmount; i < number; i++)
        {
            var bottle = bottleControllers[i];
            Vector3 worldPos = CameraController.MainCamera.ScreenToWorldPoint(new Vector3(secondStart, secondY, 0));
            worldPos.z = 0;
            bottle.transform.localPosition = worldPos;

            secondStart += levelDatabase.BottleSize.x;
            secondStart += secondGap;
        }

        sourceBottle = null;

        foreach (var bottleController in bottleControllers)
        {
            bottleController.Init();
        }

        CameraController.MainCamera.orthographicSize = currentCamSize;
        CameraController.MainCamera.DOOrthoSize(targetCamSize, 0.5f);
        Singleton<BgController>.Instance.DoAnimHeight(targetCamSize+3, 0.5f);
    }
    public static void ChangeSkin(string bottleId)
    {
        foreach (var bottleController in bottleControllers)
        {
            bottleController.ChangeSkin(bottleId);
        }
    }
    /// <summary>
    /// Ignores taps once the puzzle is solved, and taps on a vibrating bottle, a full finished
    /// bottle, or a bottle in any state other than Idle or PourIn. A bottle that is still filling
    /// can be a target, but only an Idle bottle becomes the source.
    /// </summary>
    public static void CheckHitBottle(BottleController targetBottle)
    {
        if (IsDone)
            return;

        if (targetBottle.isVibration)
        {
            return;
        }

        if (targetBottle.IsFull && targetBottle.IsDone)
        {
            return;
        }

        if (targetBottle.State != BottleState.Idle && targetBottle.State != BottleState.PourIn)
            return;
        if (targetBottle == sourceBottle) //Deselection
        {
            sourceBottle.OnDeselect();
            sourceBottle = null;

            return;
        }
        if (sourceBottle == null) //select the bottle
        {
            if (targetBottle.State == BottleState.Idle)
            {
                sourceBottle = targetBottle;
                AudioController.PlaySound(AudioController.Sounds.Bottle);
                sourceBottle.OnSelect();
            }
        }
        else
        {
            // On a refused pour the target shakes and the selection is dropped, so the next tap
            // starts a new choice. CanMove records in GameController why the pour was refused.
            if (CanMove(sourceBottle, targetBottle))//Move color from one bottle to another
            {
                // Rounds the top layer and caps it at the target's free space, taking MaxAmount as
                // the capacity; with 3 units on top and 2.5 already in the target, 1.5 is moved.
                float amount = Mathf.Min(Mathf.Round(sourceBottle.TopLayer.Amount), BottleController.MaxAmount - targetBottle.DestTotalAmount);
                BottleMoveData move = new BottleMoveData()
                {
                    Source = sourceBottle,
                    Target = targetBottle,
                    ColorIndex = sourceBottle.TopLayer.ColorIndex,
                    Amount = amount
                };

                // The move is pushed before pouring, so the step-limit check counts it.
                MoveOpStack.Push(move);
                //Limit step amount
                ChallengeStepsLimit();

                Swap(move);
                sourceBottle.OnDeselect();
                sourceBottle = null;
            }
            else // vibrate on full, not matching colors
            {
                Debug.Log("vibration!");
                targetBottle.vibration();

                if (sourceBottle)
                {
                    sourceBottle.OnDeselect();
                    sourceBottle = null;
                }
            }

            // The guide refreshes after every second tap, whether or not a pour happened.
            Singleton<GuideController>.Instance.BottleGuideDisplay();

        }
        // On the first level, every tap that passes the early checks broadcasts a running tap
        // count that starts at 0.
        if (RecordManager.RecordData.CurLevelIndex == 0)
        {
            Messenger<int>.Broadcast("OnFirstGuideUpdate", firstClick++);
        }
    }
    /// <summary>
    /// Applies only in challenge levels. It refreshes the step display and, on step-restricted
    /// levels, opens the failure page once the recorded moves reach the limit, e.g. on the 10th
    /// move of a 10-step level.
    /// </summary>
    static void ChallengeStepsLimit()
    {
        if (!GameController.enterChallengeLevel)
        {
            return;
        }
        MainPage.UpdateChallengeSteps();
        if (GameController.LevelData.restrictType == WaterPuzzle.RestrictType.Steps)
        {
            if (MoveOpStack.Count >= GameController.LevelData.steps)
            {
                UIController.Open(UIPageId.ChallengeLevelFailed);

            }
        }
    }
    /// <summary>
    /// Waits 0.1 seconds, then switches on the bottle's Animator.
    /// </summary>
    IEnumerator EnableAnimatorAfterDelay(BottleController bottle)
    {
        
        yield return new WaitForSeconds(0.1f);

        bottle.bottleAnimator.enabled = true;
    }
    /// <summary>
    /// Rejects the same bottle, an empty source, a full target, and a non-empty target whose top
    /// colour differs; an empty target accepts any colour. The two GameController flags are cleared
    /// on success.
    /// </summary>
    private static bool CanMove(BottleController source, BottleController target)
    {
        if (source == target)
        {
            return false;
        }
        if (source.IsEmpty)
        {
            GameController.IsBottleFull = GameController.IsColorWrong = false;
            return false;
        }
        if (target.IsFull)
        {
            GameController.IsBottleFull = true;
            Debug.Log("IsBottleFull");
            return false;
        }
            GameController.IsBottleFull = false;
        if (target.IsEmpty == false && target.TopLayer.ColorIndex != source.TopLayer.ColorIndex)
        {
            GameController.IsColorWrong = true;
            Debug.Log("IsColorWrong");
            return false;
        }
        GameController.IsColorWrong = false;
        return true;
    }

    private static void Swap(BottleMoveData data)
    {

        data.Source.PourTo(data.Target, data.ColorIndex, data.Amount, false);

    }

    public static bool CanUndo => MoveOpStack.Count > 0;

    /// <summary>
    /// Source摸到的瓶子 target 点击的瓶子
    /// Undo 重做倒出的次数  pour指倒入数
    /// </summary>

    public static void Undo()
    {
        // Pours the recorded amount of the recorded colour from the target back into the source.
        // Stack.Pop throws on an empty stack; CanUndo reports whether a move exists.
        var move = MoveOpStack.Pop();

        move.Target.PourTo(move.Source, move.ColorIndex, move.Amount, true); //倒回
    }

    /// <summary>
    /// True when every bottle reports done, including when there are no bottles.
    /// </summary>
    public static bool IsDone
    {
        get
        {
            foreach (var bottleController in bottleControllers)
            {
                if (!bottleController.IsDone)
                    return false;
            }

            return true;
        }
    }

    public static bool Finished { get; set; } = false;
}
