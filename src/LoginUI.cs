/*
 * Runs the falling-block game screen and maps screen types to their screen objects. LoginUI is
 * created lazily as a singleton; its Awake clones a template cell into a 200-cell board and a
 * 16-cell preview, wires the on-screen buttons to PlayManager, and then InitData hands PlayManager
 * the board dictionary, the board sizes and a set of delegates pointing back at LoginUI's update
 * and sound methods. From then on, PlayManager drives the display through those callbacks, and
 * LoginUI's Update, installed on mono, advances PlayManager and refreshes a clock label.
 * UILogicManager holds a static table from enum names to screen singletons and looks screens up by
 * name or by enum.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
/// <summary>
/// 登录界面
/// </summary>
public class LoginUI : UILogicBase
{
    /// <summary>
    /// Set on the first read of Instance. The UILogicManager table reads Instance in its static
    /// initializer, so the table and later callers share this one object.
    /// </summary>
    private static LoginUI _instance;

    public static LoginUI Instance
    {
        get
        {
            if (_instance == null)
            {

                _instance = new LoginUI();
            }
            return _instance;
        }
    }

    /// <summary>
    /// PopWordUI is opened before PanelManager creates the LoginUI panel. This method does not call
    /// Awake.
    /// </summary>
    public void Open()
    {
        PopWordUI.Instance.Open();
        PanelManager.Instance.CreatePanel(EUILogicType.LoginUI);

    }
    /// <summary>
    /// Id returned by AudioTools.PlaySound for the start or load sound. 0 means no tracked sound;
    /// ClearPlaySound stops the sound and resets the id to 0.
    /// </summary>
    int startSoundId;

    /// <summary>建立一个字典，一条123456789读条，对应cell界面物体 </summary>
    private Dictionary<int, GameObject> cells = new Dictionary<int, GameObject>();
    /// <summary>建立一个底下下条多方块2,16个，对应preShow界面物体 </summary>
    private Dictionary<int, GameObject> preShow = new Dictionary<int, GameObject>();

    //时间戳
    protected float now_timestamp = 1f;
    //当前时间戳
    protected float now_timepoint = 0f;
    private bool bfirstOpen = true;
    /// <summary>
    /// base.Awake runs before the transform lookups. InitMap fills cells before InitData passes
    /// that dictionary to PlayManager as Map, so the calls must stay in this order.
    /// </summary>
    public override void Awake(UIMonoBehaviourBase uibase)
    {
        base.Awake(uibase);

        InitMap();
        InitPreShow();//底下下条多方块2,16个
        transform.Find("btnList").gameObject.SetActive(true);

        //设置随机种子
        BattleFuncion.SetRandomSeed(Random.Range(100, 10000));

        // The four direction buttons use AddPress, whose handlers also get a bool state that is
        // passed on to PlayManager. The other buttons use AddClick, whose handlers take only the
        // object.
        mono.AddPress(transform.Find("btnList/btnTop").gameObject, TopClick);
        mono.AddPress(transform.Find("btnList/btnBottom").gameObject, BottomClick);
        mono.AddPress(transform.Find("btnList/btnLeft").gameObject, LeftClick);
        mono.AddPress(transform.Find("btnList/btnRight").gameObject, RightClick);
        mono.AddClick(transform.Find("btnList/reset").gameObject, ResetClick);
        mono.AddClick(transform.Find("btnList/sound").gameObject, SoundClick);
        mono.AddClick(transform.Find("btnList/start").gameObject, StartClick);
        mono.AddClick(transform.Find("btnList/option").gameObject, OptionClick);
        mono.AddClick(transform.Find("btnList/btnTurning").gameObject, RotateClick);
        InitData();
    }

    private void OpenChengjiu(GameObject obj)
    {
    }

    /// <summary>按键左</summary>
    private void LeftClick(GameObject obj, bool state)
    {
        Singleton<PlayManager>.Instance.Left(state);
    }

    /// <summary>按键右</summary>
    private void RightClick(GameObject obj, bool state)
    {
        Singleton<PlayManager>.Instance.Right(state);
    }

    /// <summary>按键上</summary>
    private void TopClick(GameObject obj, bool state)
    {
        Singleton<PlayManager>.Instance.Top(state);
    }

    /// <summary>按键下</summary>
    private void BottomClick(GameObject obj, bool state)
    {
        Singleton<PlayManager>.Instance.Bottom(state);
    }

    /// <summary>旋转键</summary>
    private void RotateClick(GameObject obj)
    {
        Singleton<PlayManager>.Instance.Rotate();
    }

    /// <summary>重新开始键</summary>
    private void ResetClick(GameObject obj)
    {
        // After the reset, GameLoadSound stops any tracked start sound and plays the load sound
        // again, so repeated resets do not stack tracked sounds.
        Singleton<PlayManager>.Instance.Reset();
        GameLoadSound();
    }

    /// <summary>按下声音键</summary>
    private void SoundClick(GameObject obj)
    {
        // The flag is flipped and saved before PlayClickSound reads it. The icon therefore shows
        // the new setting: alpha 0.3 when sound is on, 1 when it is off.
        Singleton<GameData>.Instance.sound = !Singleton<GameData>.Instance.sound;
        Singleton<GameData>.Instance.Save();

        PlayClickSound(moldType.empty);
    }

    /// <summary>开始键</summary>
    private void StartClick(GameObject obj)
    {
        Singleton<PlayManager>.Instance.PauseOrStart();
    }

    /// <summary>选项键</summary>
    private void OptionClick(GameObject obj)
    {
    }

    //更新等级
    private void UpdateLevel(int level, int type)
    {
        // The type argument is not used; it is there to match the InfoDelegate signature that
        // PlayManager calls with.
        UILabel text = transform.Find("ground/level/value").GetComponent<UILabel>();
        if (text == null)
        {
            return;
        }
        text.text = level.ToString();
    }
    /// <summary>更新速度</summary>
    private void UpdateSpeed(int speed, int type)
    {
        UILabel text = transform.Find("ground/speed/value").GetComponent<UILabel>();
        if (text == null)
        {
            return;
        }
        text.text = speed.ToString();
    }
    /// <summary>更新分数</summary>
    private void UpdateScore(int score, int type)
    {
        UILabel text = transform.Find("ground/score/value").GetComponent<UILabel>();
        UILabel titlename = transform.Find("ground/score").GetComponent<UILabel>();
        if (text == null || titlename == null)
        {
            return;
        }

        // hisgrade keeps the best score stored before this call. With type 1, the label shows that
        // older value even if score beats it. Example: stored 500, score 700, type 1 → the label
        // shows 500 and the store becomes 700. For a mode type with no entry, score is added and 0
        // is shown.
        int hisgrade = 0;
        if (Singleton<GameData>.Instance.scores.ContainsKey(Singleton<PlayManager>.Instance.Type))
        {
            hisgrade = Singleton<GameData>.Instance.scores[Singleton<PlayManager>.Instance.Type];
            //更新最高分数
            if (Singleton<GameData>.Instance.scores[Singleton<PlayManager>.Instance.Type] < score) Singleton<GameData>.Instance.scores[Singleton<PlayManager>.Instance.Type] = score;
        }
        else
        {
            Singleton<GameData>.Instance.scores.Add(Singleton<PlayManager>.Instance.Type, score);
        }

        //最高分
        if (type == 1)
        {
            text.text = hisgrade.ToString();
            titlename.text = Singleton<LanguageManager>.Instance.HiScoreName;
        }
        else
        {
            text.text = score.ToString();
            titlename.text = Singleton<LanguageManager>.Instance.ScoreName;
        }

        // Scores are saved on every call, including the UpdateScore(0, 1) call made from InitData.
        Singleton<GameData>.Instance.Save();
    }

    //更新展示
    private void UpdateScene(int[] data)
    {
        //默认显示，取消上次出现在显示界面上的方块格子
        try
        {
            //表示显示区域已经存在方块
            bool isDisPlay = true;
            if (PlayManager.printf)
            {
                isDisPlay = false;
            }
            // The board holds 200 cells keyed 1..200 (10 wide by 20 high), while data is indexed
            // from 0, so cell i+1 shows data[i]; data needs at least 200 entries or the index
            // throws.
            for (int i = 0; i < 200/*1~200*/; ++i)
            {
                // Any nonzero value counts as occupied; the value decides only whether the cell is
                // visible, not its look.
                bool value = data[i] != 0;

                cells[i + 1].SetActive(value);

                if (!isDisPlay && value)
                {
                    //显示区域已经存在方块,避免马里奥在游戏刚进来一句行不显示的问题
                    isDisPlay = true;
                }
            }
        }
        catch (System.Exception)
        {
            throw;
        }


    }

    private void ClearPlaySound()
    {
        // The check on 0 keeps StopSound from being called when no sound is tracked. Resetting the
        // id to 0 makes a second call do nothing.
        if (startSoundId > 0)
        {
            AudioTools.StopSound(startSoundId);
            Debug.LogError("clear sound id=" + startSoundId);
            startSoundId = 0;
        }
    }
    /// <summary>
    /// The previous tracked sound is stopped first, so at most one start sound id is held. With
    /// sound off, the id stays 0. The type argument is not used.
    /// </summary>
    private void PlayStartSound(moldType type)
    {

        ClearPlaySound();

        if (Singleton<GameData>.Instance.sound)
        {
            startSoundId = AudioTools.PlaySound("startplay_soundpkg", 1, 1);
            Debug.LogError("play sound id=" + startSoundId);
        }
    }

    /// <summary>
    /// The sound icon alpha follows the saved sound flag here and in GameLoadSound: 0.3 when on, 1
    /// when off. The type argument is not used.
    /// </summary>
    private void PlayClickSound(moldType type)
    {
        if (Singleton<GameData>.Instance.sound)
        {
            AudioTools.PlaySound("turn_soundpkg", 1, 1);
            //按下音乐时音乐图标有变化
            UISprite sprite = transform.Find("ground/sound").gameObject.GetComponent<UISprite>();
            sprite.color = new Color(0, 0, 0, 0.3f);
        }
        else
        {
            UISprite sprite = transform.Find("ground/sound").gameObject.GetComponent<UISprite>();
            sprite.color = new Color(0, 0, 0, 1f);
        }
    }

    private void PlayGameOverSound(moldType type)
    {
        ClearPlaySound();

        if (Singleton<GameData>.Instance.sound)
        {
            // This sound's id is not stored, so ClearPlaySound cannot stop it later.
            AudioTools.PlaySound("gameover_soundpkg", 1, 1);
        }
    }
    //加载游戏开始的声音
    private void GameLoadSound()
    {
        ClearPlaySound();

        if (Singleton<GameData>.Instance.sound)
        {
            // The load sound id goes into startSoundId, so the next PlayStartSound,
            // PlayGameOverSound, reset or load stops it.
            startSoundId = AudioTools.PlaySound("start_soundpkg", 1, 1);
            UISprite sprite = transform.Find("ground/sound").gameObject.GetComponent<UISprite>();
            sprite.color = new Color(0, 0, 0, 0.3f);

            Debug.LogError("play sound id=" + startSoundId);
        }
        else
        {
            UISprite sprite = transform.Find("ground/sound").gameObject.GetComponent<UISprite>();
            sprite.color = new Color(0, 0, 0, 1f);
        }
    }
    //码垛动作及动画
    private void PlayActionSound(moldType type)
    {
        if (!Singleton<GameData>.Instance.sound)
        {
            return;
        }
        // Only tetris and max produce a sound (fullline and move); empty and any other value stay
        // silent.
        switch (type)
        {
            case moldType.empty:
                break;
            case moldType.tetris:
                AudioTools.PlaySound("fullline_soundpkg", 1, 1);
                break;
            case moldType.max:
                AudioTools.PlaySound("move_soundpkg", 1, 1);
                break;

            default:
                break;
        }

    }
    //方块预览
    private void UpdatePreShow(int[] data)
    {
        try
        {
            // A null array hides all 16 preview cells. Otherwise data needs at least 16 entries,
            // and data[i] drives preview key i+1.
            if (data == null)
            {//表示游戏没有开始
                for (int i = 0; i < 16; ++i)
                {
                    preShow[i + 1].SetActive(false);
                }
                return;
            }
            for (int i = 0; i < 16; ++i)
            {
                bool value = data[i] != 0;
                preShow[i + 1].SetActive(value);
            }
        }
        catch (System.Exception)
        {
            throw;
        }
    }

    /// <summary>修改方格背景色</summary>
    private void UpdateCounteract(int index, Color col)
    {
        // index is 0-based and maps to board key index+1. Negative values and values above 230 are
        // ignored.
        if (index < 0 || index > 230)
        {
            return;
        }
        UISprite sprite = cells[index + 1].GetComponent<UISprite>();
        sprite.color = col;
    }

    /// <summary>表情变化过程</summary>
    private void ShowHearten(int index, Color col)
    {
        // The col argument is not used. The parity of index picks the sprite, so rising indexes
        // alternate the frames: 0 → "01", 1 → "02", 2 → "01".
        UISprite sprite = transform.Find("ground/action").gameObject.GetComponent<UISprite>();
        if (sprite == null)
        {
            return;
        }

        if (index % 2 == 0)
        {
            sprite.spriteName = "01";
        }
        else
        {
            sprite.spriteName = "02";
        }
    }

    /// <summary>更新游戏结束提示</summary>
    private void UpdateGameOver(int index, Color col)
    {
        UILabel label = transform.Find("ground/gameover/value").gameObject.GetComponent<UILabel>();
        // The Unity object conversion to bool is false for a missing or destroyed label, so the
        // color is then skipped.
        if (label)
        {
            label.color = col;
        }
    }
    /// <summary>更新停止图标</summary>
    private void UpdateStopStatus(int status, int type)
    {
        // Status 1 shows the stop icon at full alpha, 0 dims it to 0.3, and any other value leaves
        // it unchanged. The type argument is not used.
        if (status == 1)
        {
            UISprite sprite = transform.Find("ground/stop").gameObject.GetComponent<UISprite>();
            sprite.color = new Color(0, 0, 0, 1f);
        }
        else if (status == 0)
        {
            UISprite sprite = transform.Find("ground/stop").gameObject.GetComponent<UISprite>();
            sprite.color = new Color(0, 0, 0, 0.3f);
        }
    }

    /// <summary>初始化地图</summary>
    private void InitMap()
    {
        // The template "ground/cell" is hidden before each clone, so every clone starts inactive
        // until UpdateScene shows it. Clones are keyed 1..200 to match Width 10 × Height 20 in
        // InitData. Setting transform.parent keeps the world transform, so local scale and
        // position are reset afterwards. repositionNow asks the UIGrid to lay the children out
        // again.
        for (int i = 1; i <= 200; i++)
        {
            Transform parent = transform.Find("ground/played");
            GameObject source = transform.Find("ground/cell").gameObject;

            source.SetActive(false);
            GameObject obj = GameObject.Instantiate(source);
            obj.name = "cell" + i.ToString();
            obj.transform.parent = parent;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            parent.gameObject.GetComponent<UIGrid>().repositionNow = true;
            cells.Add(i, obj);
        }
    }

    /// <summary>显示预览</summary>
    private void InitPreShow()
    {
        // Same cloning as InitMap, for 16 preview cells keyed 1..16 under "ground/preshow". Their
        // names repeat cell1..cell16, but under a different parent.
        for (int i = 1; i <= 16; i++)
        {
            Transform parent = transform.Find("ground/preshow");
            GameObject source = transform.Find("ground/cell").gameObject;

            source.SetActive(false);
            GameObject obj = GameObject.Instantiate(source);
            obj.name = "cell" + i.ToString();
            obj.transform.parent = parent;
            obj.transform.localScale = Vector3.one;
            obj.transform.localPosition = Vector3.zero;

            parent.gameObject.GetComponent<UIGrid>().repositionNow = true;
            preShow.Add(i, obj);
        }
    }

    /// <summary>初始化数据</summary>
    private void InitData()
    {
        // The cells dictionary is shared by reference, so PlayManager works on the same cell
        // objects the screen shows. Width × Height must stay equal to the 200 cells made by
        // InitMap.
        Singleton<PlayManager>.Instance.Map = cells;
        Singleton<PlayManager>.Instance.Width = 10;
        Singleton<PlayManager>.Instance.Height = 20;
        Singleton<PlayManager>.Instance.SpeedMax = 10;
        Singleton<PlayManager>.Instance.LevelMax = 10;

        // All callbacks are assigned before PlayManager.Init is called below.
        Singleton<PlayManager>.Instance.UpdateLevel = new InfoDelegate(UpdateLevel);
        Singleton<PlayManager>.Instance.UpdateSpeed = new InfoDelegate(UpdateSpeed);
        Singleton<PlayManager>.Instance.UpdateScore = new InfoDelegate(UpdateScore);
        Singleton<PlayManager>.Instance.UpdateScene = new SceneDelegate(UpdateScene);
        Singleton<PlayManager>.Instance.UpdatePreShow = new SceneDelegate(UpdatePreShow);

        Singleton<PlayManager>.Instance.UpdateCounteract = new ColorDelegate(UpdateCounteract);
        Singleton<PlayManager>.Instance.PlayStartSound = new SoundDelegate(PlayStartSound);
        Singleton<PlayManager>.Instance.PlayClickSound = new SoundDelegate(PlayClickSound);
        Singleton<PlayManager>.Instance.PlayGameOverSound = new SoundDelegate(PlayGameOverSound);
        Singleton<PlayManager>.Instance.PlayActionSound = new SoundDelegate(PlayActionSound);

        Singleton<PlayManager>.Instance.ShowHearten = new ColorDelegate(ShowHearten);
        Singleton<PlayManager>.Instance.UpdateGameOver = new ColorDelegate(UpdateGameOver);
        Singleton<PlayManager>.Instance.UpdateStopStatus = new InfoDelegate(UpdateStopStatus);

        // Installs this screen's Update as the mono update hook; that hook is what advances
        // PlayManager.
        mono.UpdateAction = Update;

        GameLoadSound();
        updateLanguage();

        // The saved mode is copied to PlayManager.Type before Init and before UpdateScore(0, 1),
        // so the high-score lookup uses this mode.
        Singleton<PlayManager>.Instance.Type = Singleton<GameData>.Instance.mold;
        Singleton<PlayManager>.Instance.Init();
        //加载预览面板
        MoldPreview.Instance.Init();
        UpdateScore(0, 1);
    }

    /// <summary>更新语言包</summary>
    private void updateLanguage()
    {
        //有文本的地方加上UILabel脚本以便显示文字

        UILabel text = null;
        // Each label is filled from LanguageManager only when it is found; a missing UILabel
        // component is skipped.
        text = transform.Find("btnList/btnTop/text").GetComponent<UILabel>();
        if (text != null)
        {
            text.text = Singleton<LanguageManager>.Instance.TopName;
        }
        text = transform.Find("btnList/btnBottom/text").GetComponent<UILabel>();
        if (text != null)
        {
            text.text = Singleton<LanguageManager>.Instance.BottomName;
        }
        text = transform.Find("btnList/btnLeft/text").GetComponent<UILabel>();
        if (text != null)
        {
            text.text = Singleton<LanguageManager>.Instance.LeftName;
        }
        text = transform.Find("btnList/btnRight/text").GetComponent<UILabel>();
        if (text != null)
        {
            text.text = Singleton<LanguageManager>.Instance.RightName;
        }
        text = transform.Find("btnList/reset/text").GetComponent<UILabel>();
        if (text != null)
        {
            text.text = Singleton<LanguageManager>.Instance.ResetName;
        }
        text = transform.Find("btnList/sound/text").GetComponent<UILabel>();
        if (text != null)
        {
            text.text = Singleton<LanguageManager>.Instance.SoundName;
        }
        text = transform.Find("btnList/start/text").GetComponent<UILabel>();
        if (text != null)
        {
            text.text = Singleton<LanguageManager>.Instance.StartName;
        }
        text = transform.Find("btnList/btnTurning/text").GetComponent<UILabel>();
        if (text != null)
        {
            text.text = Singleton<LanguageManager>.Instance.RotateName;
        }

        text = transform.Find("ground/score").GetComponent<UILabel>();
        if (text != null)
        {
            text.text = Singleton<LanguageManager>.Instance.ScoreName;
        }
        text = transform.Find("ground/level").GetComponent<UILabel>();
        if (text != null)
        {
            text.text = Singleton<LanguageManager>.Instance.LevelName;
        }
        text = transform.Find("ground/speed").GetComponent<UILabel>();
        if (text != null)
        {
            text.text = Singleton<LanguageManager>.Instance.SpeedName;
        }

        text = transform.Find("ground/gameover/value").GetComponent<UILabel>();
        if (text != null)
        {
            text.text = Singleton<LanguageManager>.Instance.GameOverName;
        }
    }
    /// <summary>创建游戏集团请求</summary>
    private void CreateGroup()
    {
        //当前界面需要关闭
        CloseUI();
    }

    private void startGame()
    {
        // 第一次显示"这时，界面上播放的是白天特效"
        ChangeDayEffectUI.Instance.Open(0.6f);

        // The scheduled callback only disposes its own timer after 0.2 seconds.
        Singleton<TimerManager>.Instance.Schedule(0.2f, delegate (Timer timer)
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
        },
                        true
                    );
    }

    /// <summary>
    /// update date time
    /// </summary>
    private void updateDateTime()
    {

        // A nonpositive now_timestamp skips the clock update entirely.
        if (now_timestamp <= 0f)
        {
            return;
        }

        if (now_timepoint > now_timestamp)
        {
            now_timepoint += now_timepoint % now_timestamp;
        }

        now_timepoint += Time.deltaTime;
        UILabel label = transform.Find("ground/time/value").gameObject.GetComponent<UILabel>();
        if (label)
        {
            // The label shows the system clock in short time format on every call; now_timepoint
            // is not used for this text.
            label.text = System.DateTime.Now.ToShortTimeString();
        }
    }

    //更新
    private void Update()
    {
        // The clock label is refreshed before PlayManager advances the game on each call.
        updateDateTime();
        Singleton<PlayManager>.Instance.Update();

    }
}

/// <summary>
/// The table is keyed by EUILogicType names and filled once, when the class is first used. A screen
/// not listed here cannot be found by GetUILogic.
/// </summary>
public class UILogicManager
{
    //所有ui界面类都放在这里,使用之前必须添加
    static Dictionary<string, UILogicBase> m_uiLogic = new Dictionary<string, UILogicBase>()
    {
        { EUILogicType.LoginUI.ToString(),LoginUI.Instance},
        {EUILogicType.LoadingUI.ToString(), LoadingUI.Instance},
        {EUILogicType.GMUI.ToString(), GMUI.Instance},
        {EUILogicType.MessageBoxUI.ToString(), MessageBoxUI.Instance},
        {EUILogicType.PopWordUI.ToString(), PopWordUI.Instance},
        {EUILogicType.ChangeDayEffectUI.ToString(), ChangeDayEffectUI.Instance},
        {EUILogicType.WaitLoadingUI.ToString(), WaitLoadingUI.Instance},
        {EUILogicType.GameSetUI.ToString(), GameSetUI.Instance},
    };

    //统一返回
    public static string GetUIName(EUILogicType uitype)
    {
        // Returns the enum name, which is the same string used as the table key.
        return uitype.ToString();
    }
    public static UILogicBase GetUILogic(string name)
    {
        // A null or empty name and an unknown name both log an error and return null, so callers
        // must handle null.
        if (string.IsNullOrEmpty(name))
        {
            Debug.LogError("UILogicManager GetUILogic name =null");
            return null;
        }
        if (m_uiLogic.ContainsKey(name))
        {
            return m_uiLogic[name];
        }
        Debug.LogError("UILogicManager GetUILogic notfind" + name);
        return null;
    }
    public static UILogicBase GetUILogic(EUILogicType ltype)
    {
        // Converts the enum to its name and uses the string lookup, so it has the same null result
        // for unlisted types.
        return GetUILogic(ltype.ToString());
    }
}
