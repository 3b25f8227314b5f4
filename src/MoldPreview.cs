/*
 * Drives a small animated preview on the shared scene: a lazily created singleton that, on each
 * Update, either plays a game-over sweep or cycles through four frames for the current mode.
 * updateCacheMap builds each frame by setting to 1 the cells of the mode's fixed pattern from
 * names and of the current frame from gifs. It then passes the flat array to
 * PlayManager.UpdateScene. Init must run first so that ShowTypes are paired with patterns.
 * GameOverShow switches Update to the sweep for 2*height steps.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MoldPreview : MoldBase
{
    /// <summary>
    /// Created on first access of Instance.
    /// </summary>
    static MoldPreview _instance = null;
    /// <summary>
    /// Mode to fixed pattern, filled by Init from names in ShowTypes order.
    /// </summary>
    private IDictionary<moldType, int[]> _typeNames = new Dictionary<moldType, int[]>();
    private IList<int[]> names = new List<int[]>();
    /// <summary>
    /// Mode to its four animation frames, indexed by the preview counter.
    /// </summary>
    IDictionary<moldType, IList<int[]>> gifs = new Dictionary<moldType, IList<int[]>>();
    
    /// <summary>
    /// height*width: the length of mapCache and the count Map copies.
    /// </summary>
    private int _size = 0;
    private int[] cache_middle;
    /// <summary>
    /// The values are 1-based positions in the flat map; updateCacheMap subtracts 1 before
    /// indexing, so each one must lie in 1.._size.
    /// </summary>
    int[] _a = { 5, 14, 16, 23, 27, 33, 34, 35, 36, 37, 43, 47 };
    int[] _a1 = {74,75,85,86,120,121,125,130,131,133,135,139,140,141,142,143,144,145,146,149,150,151,153,154,155,156,157,158,159,160 };
    int[] _a2 = {116,117,127,128,120,121,125,130,131,133,135,139,140,141,142,143,144,145,146,149,150,151,153,154,155,156,157,158,159,160 };
    int[] _a3 = {136,137,147,148,120,121,125,130,131,133,135,139,140,141,142,143,144,145,146,149,150,151,153,154,155,156,157,158,159,160 };
    int[] _a4 = {146,147,130,131,135,140,143,141,145,149,150,151,153,154,155,156,157,158,159,160 };

    int[] _b = { 3, 4, 5, 6, 13, 17, 23, 24, 25, 26, 33, 37, 43, 44, 45, 46 };
    int[] _b1 = { 84, 85, 86, 96, 126, 138 };
    int[] _b2 = { 85, 86, 96, 106, 126, 138 };
    int[] _b3 = { 86, 96, 106, 116, 126, 138 };
    int[] _b4 = { 96, 106, 116, 126, 127, 138, 90 };

    int[] _c = { 4, 5, 6, 13, 17, 23, 33, 37, 44, 45, 46 };
    int[] _c1 = { 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 84, 85, 86, 87, 89, 90, 95, 96, 155, 163, 164, 165 };
    int[] _c2 = { 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 84, 85, 86, 87, 89, 90, 95, 96, 157, 165, 166, 167 };
    int[] _c3 = { 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 84, 85, 86, 87, 89, 90, 95, 96, 130, 165, 166, 167 };
    int[] _c4 = { 71, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, 82, 84, 85, 86, 87, 89, 90, 95, 96, 108, 165, 166, 167 };

    int[] _d = { 3, 4, 5, 6, 14, 17, 24, 27, 34, 37, 43, 44, 45, 46 };
    int[] _d1 = { 71, 74, 80, 81, 83, 84, 85, 90, 94, 101, 103, 105, 110, 111, 120, 131, 140, 141, 150, 117, 126, 127, 128, 137, 146, 148 };
    int[] _d2 = { 81, 84, 90, 91, 93, 94, 95, 100, 104, 111, 113, 115, 120, 121, 130, 141, 150, 151, 160, 117, 126, 127, 128, 137, 146, 148 };
    int[] _d3 = { 71, 80, 91, 94, 100, 101, 103, 104, 105, 110, 114, 121, 123, 125, 130, 131, 140, 151, 160, 117, 126, 127, 128, 137, 146, 148 };
    int[] _d4 = { 71, 80, 81, 90, 101, 104, 110, 111, 113, 114, 115, 120, 124, 131, 133, 135, 140, 141, 150, 117, 126, 127, 128, 137, 146, 148 };
    /// <summary>
    /// Uses the base defaults of 20 rows by 10 columns, so both the 2D map and the flat cache hold
    /// 200 cells. The order of names is the order Init pairs with ShowTypes.
    /// </summary>
    public MoldPreview():base(moldType.empty)
    {
        vmap = new int[height, width];
        mapCache = new int[height * width];
        _size = height * width;

        names.Add(_a);
        names.Add(_b);
        names.Add(_c);
        names.Add(_d);

        IList<int[]> gifsA = new List<int[]>();
        gifsA.Add(_a1);
        gifsA.Add(_a2);
        gifsA.Add(_a3);
        gifsA.Add(_a4);
        gifs.Add(moldType.tetris, gifsA);

        IList<int[]> gifsB = new List<int[]>();
        gifsB.Add(_b1);
        gifsB.Add(_b2);
        gifsB.Add(_b3);
        gifsB.Add(_b4);
        gifs.Add(moldType.snake, gifsB);

        IList<int[]> gifsC = new List<int[]>();
        gifsC.Add(_c1);
        gifsC.Add(_c2);
        gifsC.Add(_c3);
        gifsC.Add(_c4);
        gifs.Add(moldType.diamonds, gifsC);

        IList<int[]> gifsD = new List<int[]>();
        gifsD.Add(_d1);
        gifsD.Add(_d2);
        gifsD.Add(_d3);
        gifsD.Add(_d4);
        gifs.Add(moldType.cross, gifsD);

        // Every preview frame and sweep step is sent to the scene through this callback.
        sceneFun = Singleton<PlayManager>.Instance.UpdateScene;
    }
    public static MoldPreview Instance
    {
        // The mode is set to tetris right after construction; Init later replaces it with
        // PlayManager's current mode.
        get { if (_instance == null) { _instance = new MoldPreview(); _instance.Type = moldType.tetris; }
            return _instance;
        }
    }
    /// <summary>
    /// Frame counter advanced by Update and reduced modulo 4 before use, matching the four frames
    /// each mode has.
    /// </summary>
    int index = 0;
    /// <summary>
    /// The k-th mode in ShowTypes gets the k-th pattern in names. Dictionary.Add throws on a key
    /// already present, so a repeated mode or a second call throws.
    /// </summary>
    public void Init()
    {
        int k = 0;
        foreach (moldType type in Singleton<PlayManager>.Instance.ShowTypes)
        {
            _typeNames.Add(type, names[k]);
            k++;
        }
        _type = Singleton<PlayManager>.Instance.Type;
    }

    protected void showPreview(int index)
    {
        // When the mode has a frame at this index in gifs, it becomes cache_middle and is drawn at
        // once.
        if (gifs.ContainsKey(_type))
        {
            var items = gifs[_type];
            if (items.Count > index)
            {
                cache_middle = items[index];
                updateCacheMap();
                return;
            }
        }

        if (_type == moldType.tetris)
        {
            switch (index)
            {
                case 0:
                    cache_middle = _a1;
                    break;
                case 1:
                    cache_middle = _a2;
                    break;
                case 2:
                    cache_middle = _a3;
                    break;
                case 3:
                    cache_middle = _a4;
                    break;
                default:
                    break;
            }
        }
        else if (_type == moldType.snake)
        {
            switch (index)
            {
                case 0:
                    cache_middle = _b1;
                    break;
                case 1:
                    cache_middle = _b2;
                    break;
                case 2:
                    cache_middle = _b3;
                    break;
                case 3:
                    cache_middle = _b4;
                    break;
                default:
                    break;
            }
        }
        else if (_type == moldType.diamonds)
        {
            switch (index)
            {
                case 0:
                    cache_middle = _c1;
                    break;
                case 1:
                    cache_middle = _c2;
                    break;
                case 2:
                    cache_middle = _c3;
                    break;
                case 3:
                    cache_middle = _c4;
                    break;
                default:
                    break;
            }
        }
        else if (_type == moldType.cross)
        {
            switch (index)
            {
                case 0:
                    cache_middle = _d1;
                    break;
                case 1:
                    cache_middle = _d2;
                    break;
                case 2:
                    cache_middle = _d3;
                    break;
                case 3:
                    cache_middle = _d4;
                    break;
                default:
                    break;
            }
        }
    }
    /// <summary>
    /// Rebuilds the flat cache from scratch: clear it, then mark the mode's pattern and the current
    /// frame; both lists are 1-based, hence n - 1. The _typeNames lookup throws
    /// KeyNotFoundException unless Init registered the mode.
    /// </summary>
    protected void updateCacheMap()
    {
        Array.Clear(mapCache, 0, _size);
        int[] name = _typeNames[_type];
        foreach (int n in name)//a b c d
        {
            mapCache[n - 1] = 1;
        }
        foreach (int n1 in cache_middle)
        {
            mapCache[n1 - 1] = 1;
        }
        // With no callback the cache is built but not shown.
        if (sceneFun != null)
            sceneFun(mapCache);
    }
    /// <summary>
    /// The preview takes no input or pause, so these overrides do nothing.
    /// </summary>
    public override void PauseOrStart()
    {

    }
    public override void Left(bool state)
    {
    }
    public override void Right(bool state)
    {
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

    /// <summary>
    /// While gameover_index is positive, the sweep replaces the preview frames and is paced by
    /// over_stamp.
    /// </summary>
    public override void Update()
    {
        if (gameover_index > 0)
        {
            if (!over_stamp()) return;
            playGameOver();
            return;
        }
        // A new frame is shown once per play period; an empty mode shows nothing.
        if (!play_stamp()) return;
        if (_type == moldType.empty) return;
        index = index % 4;
        showPreview(index);
        index++;
    }
    /// <summary>
    /// Steps left in the game-over sweep; 0 means the normal preview runs.
    /// </summary>
    protected int gameover_index = 0;
    /// <summary>
    /// Arms a sweep of 2*height steps, 40 with 20 rows. Only mapCache is cleared; vmap keeps the
    /// board copied in through Map, and the sweep redraws from vmap.
    /// </summary>
    public override void GameOverShow()
    {
        gameover_index = 2 * height;
        Array.Clear(mapCache, 0, _size);
    }
    /// <summary>
    /// Each call handles one row. While the counter is above height, rows are filled with 1 from
    /// bottom to top: 40 gives row 40-20-1 = 19, and 21 gives row 0. Rows are then cleared from top
    /// to bottom: 20 gives row 0, and 1 gives row 19. After that the counter drops by one.
    /// </summary>
    protected void playGameOver()
    {
        int cur = 0;
        int row = 0;
        int cache = 0;
        if (gameover_index > height)
        {
            row = gameover_index - height - 1;
            cache = 1;
        }
        else if (gameover_index > 0)
        {
            row = height - gameover_index;
            cache = 0;
        }
        if (row >= 0 && row < height)
        {
            for (; cur < width; cur++)
            {
                vmap[row, cur] = cache;
            }
        }

        gameover_index--;
        cur = 0;
        // foreach over a 2D array visits it row by row, so vmap[r, c] lands at mapCache[r*width +
        // c].
        foreach (int n in vmap)//a b c d
        {
            mapCache[cur] = n;
            cur++;
        }


        if (sceneFun != null)
            sceneFun(mapCache);

        // After the first step (counter now 39) the overlay is sent with alpha 1. After the step
        // that leaves 1 it is sent with alpha 0.3, one step before the sweep ends.
        if (gameover_index == 2 * height - 1)
        {
            Color alpha = new Color(0, 0, 0, 1.0f);
            Singleton<PlayManager>.Instance.UpdateGameOver(0, alpha);
        }
        else if (gameover_index == 1)
        {
            Color alpha = new Color(0, 0, 0, 0.3f);
            Singleton<PlayManager>.Instance.UpdateGameOver(0, alpha);
        }
    }
    /// <summary>
    /// After changing the mode, updateCacheMap needs that mode registered in _typeNames.
    /// </summary>
    public moldType Type { set { _type = value; } }
    /// <summary>
    /// Array.Copy treats both 2D arrays as row-major sequences and copies _size values into vmap.
    /// The source must therefore be a 2D array with at least height*width cells, and later changes
    /// to it do not reach vmap.
    /// </summary>
    public int[,] Map
    {
        set
        {
            Array.Copy(value, vmap, _size);
        }
    }
}
