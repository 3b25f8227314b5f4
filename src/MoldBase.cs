/*
 * Base for the game modes that run on a per-frame Update. It holds the board size, score and scene
 * callbacks, and a set of frame-time accumulators that turn Unity's Time.deltaTime into a periodic
 * true result. Subclasses implement the input and Update methods and poll the *_stamp helpers to
 * decide when to step, redraw or animate. StartOrStop sets the run period that run_stamp and
 * runLevelUp work on. GameOver hands the current vmap to the MoldPreview singleton for its end
 * animation.
 */
using UnityEngine;

public abstract class MoldBase
{
    //==prop begin
    protected int width = 10;
    protected int height = 20;
    public int Width { get { return width; } set { width = value; } }
    public int Height { get { return height; } set { height = value; } }
    //固定周期（形状变化）
    protected float _press_timestamp = 0.01f;
    /// <summary>
    /// _run_min is the floor runLevelUp clamps to; _run_max and _run_val give the starting run
    /// period per speed in StartOrStop.
    /// </summary>
    protected float _run_min = 0.1f;
    protected float _run_max = 0.5f;
    protected float _run_val = 0.04f;
    protected float _dis_timestamp = 0.05f;
    protected float _hearten_timestamp = 0.14f;
    protected float _hearten_timepoint = 0.01f;
    protected float _play_timestamp = 0.5f;
    protected float _over_timestamp = 0.01f;
    //时间戳
    protected float _press_timepoint = 0f;
    /// <summary>
    /// _run_timestamp is the live run period: 0 while stopped, set by StartOrStop, shortened by
    /// runLevelUp.
    /// </summary>
    protected float _run_timestamp = 0f;
    protected float _run_timepoint = 0f;
    protected float _dis_timepoint = 0f;
    protected float _play_timepoint = 0f;
    protected float _over_timepoint = 0f;
    //是否暂停
    protected bool _stop = true;
    /// <summary>
    /// Set only by GameOver.
    /// </summary>
    private bool _showStop;
    //modle类型
    protected moldType _type;
    //分数回调
    protected InfoDelegate scoreFun = null;//score
    protected SceneDelegate sceneFun = null;
    //other
    protected SceneDelegate preShowFun = null;

    public InfoDelegate ScoreFun { set { scoreFun = value; } }
    public SceneDelegate SceneFun { set { sceneFun = value; } }
    public SceneDelegate PreShowFun { set { preShowFun = value; } }
    //==prop  end
    //==map begin

    protected int[,] vmap;
    protected int[] mapCache;
    //==map end

    //level
    protected int _level = 1;
    protected int _speed = 1;
    protected int _score = 0;
    //class method
    //override function method
    public abstract void PauseOrStart();
    public abstract void Left(bool state);
    public abstract void Right(bool state);
    public abstract void Top(bool state);
    public abstract void Bottom(bool state);
    public abstract void Rotate(bool state);
    public abstract void Reset();
    public abstract void Update();
    public abstract void GameOverShow();

    protected MoldBase(moldType type)
    {
        _type = type;
    }
    /// <summary>
    /// The accumulator is compared before this frame's time is added, so it fires on the call after
    /// the period is passed. With period 0.01 and 0.016 s frames: the first call adds to 0.016, and
    /// the next sees 0.016 &gt; 0.01, fires and keeps 0.006.
    /// </summary>
    protected bool press_stamp()
    {
        if (_press_timepoint > _press_timestamp)
        {
            _press_timepoint = _press_timepoint % _press_timestamp;
            return true;
        }
        _press_timepoint += Time.deltaTime;
        return false;
    }
    //Dispatch try run a step
    protected bool run_stamp()
    {
        // A zero period means stopped (see StartOrStop), so no step is reported.
        if (_run_timestamp == 0) return false;
        if (_run_timepoint > _run_timestamp)
        {
            _run_timepoint = _run_timepoint % _run_timestamp;
            return true;
        }
        _run_timepoint += Time.deltaTime;
        return false;
    }
    //leve加快时间戳
    protected void runLevelUp(int value = 5000)
    {
        // A non-positive score or a divisor of 1000 or less leaves the period unchanged.
        if (_score <= 0 || value <= 1000) return;
        // A stopped period of 0 is left alone, so this cannot restart a stopped game.
        if (_run_timestamp > 0.01f)
        {
            int level = _score / value;
            _run_timestamp = _run_timestamp - _run_val * level;
            if (_run_min > _run_timestamp)
            {
                _run_timestamp = _run_min;
            }
        }

    }
    /// <summary>
    /// Same accumulator pattern as run_stamp, for the redraw period.
    /// </summary>
    protected bool display_stamp()//display
    {
        if (_dis_timestamp == 0) return false;

        if (_dis_timepoint > _dis_timestamp)
        {
            _dis_timepoint = _dis_timepoint % _dis_timestamp;
            return true;
        }
        _dis_timepoint += Time.deltaTime;
        return false;
    }
    /// <summary>
    /// Same pattern for the hearten period, with its accumulator starting at 0.01.
    /// </summary>
    protected bool hearten_stamp()
    {
        if (_hearten_timestamp == 0) return false;

        if (_hearten_timepoint > _hearten_timestamp)
        {
            _hearten_timepoint = _hearten_timepoint % _hearten_timestamp;
            return true;
        }
        _hearten_timepoint += Time.deltaTime;
        return false;
    }
    /// <summary>
    /// MoldPreview polls this to advance its preview frames, every 0.5 s by default.
    /// </summary>
    protected bool play_stamp()
    {
        if (_play_timestamp == 0) return false;

        if (_play_timepoint > _play_timestamp)
        {
            _play_timepoint = _play_timepoint % _play_timestamp;
            return true;
        }
        _play_timepoint += Time.deltaTime;
        return false;
    }

    /// <summary>
    /// MoldPreview polls this to pace each row step of its game-over sweep.
    /// </summary>
    protected bool over_stamp()
    {
        if (_over_timestamp == 0) return false;

        if (_over_timepoint > _over_timestamp)
        {
            _over_timepoint = _over_timepoint % _over_timestamp;
            return true;
        }
        _over_timepoint += Time.deltaTime;
        return false;
    }
    /// <summary>
    /// The board is copied into the preview first, so rows the sweep has not reached yet still show
    /// the final board.
    /// </summary>
    public void GameOver()
    {
        MoldPreview.Instance.Map = vmap;
        MoldPreview.Instance.GameOverShow();
        Singleton<PlayManager>.Instance.GameOver();
        _showStop = true;
    }
    /// <summary>
    /// Stopping zeroes the run period, which makes run_stamp return false, and reports state 1.
    /// Starting sets the period to _run_max - _speed*_run_val + 0.001; speed 1 gives 0.5 - 0.04 +
    /// 0.001 = 0.461 s. It then reports state 0.
    /// </summary>
    protected void StartOrStop(bool stop = false)
    {
        int state = 0;
        if (stop)
        {
            _run_timestamp = 0f;
            state = 1;
        }
        else
        {
            _run_timestamp = _run_max - _speed * _run_val + 0.001f;

        }
        Singleton<PlayManager>.Instance.UpdateStopStatus(state, 0);
    }
}
