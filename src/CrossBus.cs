/*
 * Runs a two-lane dodge game on a flat cell grid: a 4-by-4 car pattern scrolls down toward the
 * player's car, which switches between two lanes. Each timed tick in Update rebuilds the grid from
 * scratch. It draws the scrolling edge stripes, then the active buses, then the player, whose
 * drawing also detects overlap. It then advances _highway, awards points for buses that have
 * passed and spawns the next bus. A bus's row is derived from elapsed ticks rather than stored,
 * and PauseOrStart must run first to place the opening bus.
 */
using System;
using UnityEngine;

class CrossBus : MoldBase
{
    /// <summary>
    /// Player lane, 0 or 1.
    /// </summary>
    int _px = 0;
    /// <summary>
    /// Top row of the player's car.
    /// </summary>
    int _py = 16;

    /// <summary>
    /// Two bus slots: [slot, 0] is the lane (0 or 1) and [slot, 1] is the _highway value at spawn;
    /// -1 marks an empty slot.
    /// </summary>
    int[,] _pos = new int[2, 2] { { -1, -1 }, { -1, -1 } };  //左右 高度
    /// <summary>
    /// 4-by-4 car pattern, row by row; its right column is all 0, so a car drawn at column c only
    /// fills c to c+2. Buses and the player share it.
    /// </summary>
    int[] _bus = new int[16] 
                {
                    0, 1, 0, 0,
                    1, 1, 1, 0,
                    0, 1, 0, 0,
                    1, 0, 1, 0
                };
   

    bool _first = false;
    bool _gameover = false;
    int _showAction = 0;
    System.Random ra = new System.Random();
    /// <summary>
    /// Tick counter from which the stripe scroll and every bus row are derived.
    /// </summary>
    int _highway = 1;
    public CrossBus(int level, int speed, int width, int height) : base(moldType.diamonds)
    {
        _level = level;
        _speed = speed;
        Width = width;
        Height = height;
        vmap = new int[height, width];
        // Timing bounds for the base timer, falling with speed; speed 5 gives 0.26 and 0.06.
        _run_max =0.31f - speed * 0.01f;
        _run_min = 0.11f - speed * 0.01f;
        _run_val = 0.02f;
    }

    public override void PauseOrStart()
    {
        if (!_first)
        {
            _first = true;
            // Next(0, 1) can only return 0, so the first bus starts in the left lane; spawn value
            // 4 against _highway 1 puts its top three rows above the screen, so it slides in.
            _pos[0, 0] = ra.Next(0, 1);
            _pos[0, 1] = 4;
            scoreFun(0, 0);
        }
        _stop = !_stop;
        StartOrStop(_stop);
    }

    public override void Left(bool state)
    {
        if (_stop)
        {
            return;
        }
        if (Singleton<PlayManager>.Instance.PlayClickSound != null)
        {
            Singleton<PlayManager>.Instance.PlayClickSound(_type);
        }
        // Only a real lane change redraws; the map is rebuilt from the unchanged _highway before
        // the player is stamped and checked for overlap.
        if (_px == 1)
        {
            _px = 0;
            updateMap();
            updatePlayer();
            updateCacheMap();
        }
    }

    public override void Right(bool state)
    {
        if (_stop)
        {
            return;
        }
        if (Singleton<PlayManager>.Instance.PlayClickSound != null)
        {
            Singleton<PlayManager>.Instance.PlayClickSound(_type);
        }
        if (_px == 0)
        {
            _px = 1;
            updateMap();
            updatePlayer();
            updateCacheMap();
        }
    }

    public override void Top(bool state)
    {
    }

    public override void Bottom(bool state)
    {
    }

    public override void Rotate(bool state)
    {
    }

    public override void Reset()
    {
    }

    public override void Update()
    {
        // _showAction counts down once per hearten_stamp, so 12 gives calls with 11 down to 0.
        if (_showAction > 0 && Singleton<PlayManager>.Instance.ShowHearten != null)
        {
            if (hearten_stamp())
            {
                Singleton<PlayManager>.Instance.ShowHearten(--_showAction, default(Color));
            }
        }
        if (_gameover)
        {
            StartOrStop(true);
            Debug.LogError("GameOver.");
            GameOver();
            if (Singleton<PlayManager>.Instance.PlayGameOverSound != null)
            {
                Singleton<PlayManager>.Instance.PlayGameOverSound(moldType.empty);
            }
            SDKManager.GetInstance().RequestAds();
        }
        // Order matters: move draws at the current _highway and then advances it, updateScore
        // frees slots whose bus has passed, and buildBus can only refill a free slot.
        if (run_stamp())
        {
            move();
            updateScore();
            buildBus();
        }
    }

    public override void GameOverShow()
    {
    }

    void move()
    {
        try
        {
            updateMap();
            updatePlayer();
            updateCacheMap();
            _highway++;
        }
        catch (Exception)
        {
            throw;
        }
    }

    void updateMap()
    {

        // Wipes the first 200 cells so every frame is rebuilt from _highway alone.
        Array.Clear(vmap, 0, 200);
        int x = 0;
        int y = _highway - height;
        int tm = _highway;
        if (y < 0)
        {
            y = 0;
        }
        // Row x gets tm = _highway - x, so the stripe pattern shifts down one row per tick; with
        // _highway 5, rows 0 to 4 get 5,4,3,2,1 and show 1,1,0,1,1. Until _highway reaches the
        // height, only the top _highway rows are drawn.
        for (; y < tm; tm--)
        {
            vmap[x, 0] = vmap[x, 9] = (tm % 3 == 0 ? 0 : 1);
            x++;
        }

        x = 0;
        for (; x < 2; x++)
        {
            if (_pos[x, 0] >= 0)
            {
                // Lane 0 starts at column 2 and lane 1 at 6, which the index_x > 5 step pulls back
                // to 5 through 8, so the lanes sit side by side.
                int his_x = _pos[x, 0] * 4 + 2;
                int index_x = 0;
                // The row grows by one each tick since spawn; rows outside the grid are skipped,
                // letting a bus enter and leave partly visible.
                int his_y = _highway - _pos[x, 1];
                int index_y = 0;
                for (int i = 0; i < 16; i++)
                {
                    index_x = his_x + i % 4;
                    index_y = his_y + i / 4;
                    if (index_x > 5)
                    {
                        index_x--;
                    }
                    if (index_y >= height || index_y < 0)
                    {
                        continue;
                    }
                    vmap[index_y, index_x] = _bus[i];
                }
            }
        }
    }

    void updatePlayer()
    {
        // Lane 0 maps to column 2 and lane 1 to column 5, the same columns the bus drawing uses.
        int his_x = _px * 4 + 1;
        int index_x = 0;
        int index_y = _py;
        int his_y = 0;
        if (_px == 0)
        {
            his_x = 2;
        }
        for (int i = 0; i < 16; i++)
        {
            index_x = his_x + i % 4;
            his_y = index_y + i / 4;
            if (his_y >= height || his_y < 0)
            {
                continue;
            }
            // Buses are already in vmap, so a set cell under a set car cell is a crash; testing
            // before stamping keeps the car from hitting itself.
            if (vmap[his_y, index_x] == 1 && _bus[i] == 1)
            {
                _gameover = true;
            }
            if (_bus[i] == 1)
            {
                vmap[his_y, index_x] = 1;
            }
        }
    }
    void buildBus()
    {
        // Nothing spawns while both slots are in use.
        bool screen = true;
        for (int i = 0; i < 2; i++)
        {
            if (_pos[i, 1] < 0)
            {
                screen = false;
                break;
            }
        }
        if (screen)
        {
            return;
        }
        // A new bus goes into the other slot once the current one has travelled more than 10 rows;
        // a bus spawned at 4 triggers at _highway 15. Later passes can overwrite the new slot's
        // lane with another random pick, and the last pick stays.
        for (int i = 0; i < 10; i++)
        {
            int cur = i % 2;
            if (_pos[cur, 1] > 0 && (_highway - _pos[cur, 1]) > 10)
            {
                int tm = ((i + 1) % 2);
                _pos[tm, 0] = ra.Next(0, 2);
                _pos[tm, 1] = _highway;
            }
        }
    }
    void updateScore()
    {
        for (int i = 0; i < 2; i++)
        {
            // A bus counts as passed after more than 20 rows and frees its slot; break limits
            // scoring to one bus per tick.
            if (_pos[i, 1] > 0 && (_highway - _pos[i, 1]) > 20)
            {
                _pos[i, 0] = -1;
                _pos[i, 1] = -1;
                _score += 100;
                if (scoreFun != null)
                {
                    scoreFun(_score, 0);
                }
                // Every 24 buses (2400 points) the level rises and the 12-step hearten countdown
                // starts.
                if (_score % 2400 == 0 && _score > 0)
                {
                    runLevelUp(2400);
                    _showAction = 12;
                }
                break;
            }
        }
    }

    protected void updateCacheMap()
    {
        mapCache = null;
        // Flattened row by row, so cell (row, col) lands at row * columns + col before going to
        // sceneFun.
        mapCache = new int[Height * Width];
        int fx = 0;
        int rows = vmap.GetLength(0);
        int columns = vmap.GetLength(1);
        for (int i = 0; i < rows; i++)
        {
            for (int j = 0; j < columns; j++)
            {
                mapCache[fx] = vmap[i, j];
                fx++;
            }
        }
        if (sceneFun != null)
        {
            sceneFun(mapCache);
        }
    }
}
