/*
 * Runs a grid mine-sweeping game as a per-frame state machine driven by GameJob, with all board
 * and progress state held in static fields shared by every caller. GameInit picks the stage, then
 * each GameJob call does one step: BJOB_INIT rebuilds the board through GameInitEvery and
 * MakeBomberData, the display and fade-in steps follow, and BJOB_PLAY polls GamePlay for taps.
 * GamePlay opens or flags cells in bOpenData, spreads openings through ZeroCheck and asks
 * OpenBlockCheck whether the round is won. A bomb hit hands control to the miss or game-over
 * sequence, and a win goes to StageClearJob, which saves progress and advances the sub-stage.
 * Start must run first because it allocates the arrays.
 */
using UnityEngine;

/// <summary>
/// Step values of the main job machine; GameJob casts usJobStep to this type, so the numeric order
/// of the members is what is stored.
/// </summary>
public enum BJOB_STEP
{
    BJOB_INIT = 0, //初期化
    BJOB_DISP, //画像表示
    BJOB_FADEIN, //フェードイン
    BJOB_PLAY, //メイン画面
    BJOB_MISS, //ミス処理
    BJOB_GAMEOVER, //ゲームオーバー時処理
    BJOB_RESULT, //リザルト
    BJOB_NEXT_MAINSTAGE, //次のメインステージへ など
    BJOB_MAX
}

/// <summary>
/// All members except Start and Update are static, so one board exists however many instances of
/// the component are in a scene; an instance is needed only so that Start allocates the arrays.
/// </summary>
[System.Serializable]
public class Bomber : MonoBehaviour
{
    //ゲームステップ
    public static ushort usJobStep;

    //メイン画面に置くゲームデータ
    public static ushort usOpenCnt; //開けた場所個数
    /// <summary>
    /// Set per sub-stage in GameInitEvery and used both as the number of bombs placed and as the
    /// flag target in OpenBlockCheck.
    /// </summary>
    public static ushort usBomberCnt; //爆弾の数
    /// <summary>
    /// Pool of still-free cell indexes (row * iRetsu + column), used only while MakeBomberData
    /// draws bomb positions.
    /// </summary>
    public static ushort[] usDataCalc; //設置場所計算用
    /// <summary>
    /// Indexed [row, column]: 255 marks a bomb, and 0 to 8 is the number of bombs among the eight
    /// neighbours.
    /// </summary>
    public static byte[,] bBomberData; //設置爆弾等データ
    /// <summary>
    /// Indexed [row, column]: 255 means closed, 0 opened and 1 flagged.
    /// </summary>
    public static byte[,] bOpenData; //開けたかどうかのデータ。最初は全部255
    /// <summary>
    /// Combined with usSubStageNo it selects the background, and it picks which saved progress
    /// field StageClearJob raises.
    /// </summary>
    public static ushort usStageNo; //今のステージ番号
    public static ushort usSubStageNo; //今のサブステージ番号
    /// <summary>
    /// iGyo is always the first array index (rows) and iRetsu the second (columns).
    /// </summary>
    public static int iGyo, iRetsu; //マス目(横縦)
    /// <summary>
    /// Cell edge in screen pixels, used to turn a touch position into a cell.
    /// </summary>
    public static int iMasuSize; //枡目大きさ
    /// <summary>
    /// Reset to 2 each round, so the first bomb hit is a miss and the second ends the game.
    /// </summary>
    public static ushort usLife; //いのち

    //ジョブで使う系
    public static int iLastGyo, iLastRetsu; //最後に踏んだ行、列
    /// <summary>
    /// Frame timer shared by the miss, game-over and stage-clear sequences; each resets it before
    /// counting, which works because only one of them runs at a time.
    /// </summary>
    public static float fWaitTime; //汎用タイマー

    //毎回初期化する系変数
    //MISSSTEP
    public static ushort usMissStep;

    // GAMEOVERSTEP
    public static ushort usGameOverStep;
    /// <summary>
    /// Raised from 0 to 1 during GameOverJob to fade in the two game-over buttons.
    /// </summary>
    public static float fAlpha; //GameOverのActive

    // STAGECLEARSTEP
    public static ushort usStageClearStep;


    // Start is called before the first frame update
    public virtual void Start()
    {
        // Sized for the largest board, 18 x 30 = 540 cells, so every layout in GameInitEvery fits
        // without reallocating.
        usDataCalc = new ushort[540]; //ボンバーが入っていない（かもしれない）ものを配列に入れていって、最後に数を決めて爆弾配置
        // Both grids are allocated at the maximum size; smaller boards use only their top-left
        // iGyo x iRetsu part.
        bBomberData = new byte[18, 30]; //最大18*30マス目
        bOpenData = new byte[18, 30];
    }

    // Update is called once per frame
    public virtual void Update()
    {

    }

    //ゲーム初期化
    public static void GameInit(ushort stage)
    {
        usStageNo = stage;
        // Each stage starts at its first sub-stage; StageClearJob later increments this.
        usSubStageNo = 0;

        // GameInit must be called before GameJob; the first GameJob call then builds the board.
        usJobStep = (ushort)BJOB_STEP.BJOB_INIT;
    }

    //ゲームの度に初期化
    public static void GameInitEvery()
    {
        usOpenCnt = 0; //開けたカウント

        //サブステージ数によって最初の(いのち、爆弾個数、マス目個数)を指定する
        usLife = 2;
        // The board always spans 960 x 576 pixels: 20 x 48 = 30 x 32 = 960 wide and 12 x 48 = 18 x
        // 32 = 576 high, which with the 64-pixel strip GamePlay skips gives 640. Sub-stages 0 and
        // 1 use the small board with 30 and 40 bombs, 2 and 3 the large one with 50 and 60.
        switch (usSubStageNo)
        {
            case 0:
                iGyo = 12;
                iRetsu = 20;
                iMasuSize = 48; //マス目大きさ
                usBomberCnt = 30;
                break;
            case 1:
                iGyo = 12;
                iRetsu = 20;
                iMasuSize = 48; //マス目大きさ
                usBomberCnt = 40;
                break;
            case 2:
                iGyo = 18;
                iRetsu = 30;
                iMasuSize = 32; //マス目大きさ
                usBomberCnt = 50;
                break;
            case 3:
                iGyo = 18;
                iRetsu = 30;
                iMasuSize = 32; //マス目大きさ
                usBomberCnt = 60;
                break;
            // Any higher sub-stage reuses the settings of sub-stage 3.
            default:
                iGyo = 18;
                iRetsu = 30;
                iMasuSize = 32; //マス目大きさ
                usBomberCnt = 60;
                break;
        }

        // Only the active part of bOpenData is reset to closed; cells outside it are not read,
        // because every loop over the board is bounded by iGyo and iRetsu.
        for (int i = 0; i < iGyo; i++)
        {
            for (int j = 0; j < iRetsu; j++)
                bOpenData[i, j] = 255;
        }
    }

    //ゲームジョブ
    public static int GameJob()
    {
        // Called once per frame; each call does the current step's work and sets the next step.
        // Returns 1 only from BJOB_NEXT_MAINSTAGE once its fade-out has ended, otherwise 0.
        int iRet; //戻り値

        switch ((BJOB_STEP)usJobStep)
        {
            case BJOB_STEP.BJOB_INIT: //初期化
                GameInitEvery();
                // Placement needs usBomberCnt and the board size, so it must follow GameInitEvery.
                MakeBomberData(usBomberCnt); //爆弾データ作成
                usJobStep = (ushort)BJOB_STEP.BJOB_DISP;
                break;
            case BJOB_STEP.BJOB_DISP: //画像表示
                system.FadeIN(0); //フェードインなど
                // Five background slots per stage; e.g. stage 1, sub-stage 2 gives 1 * 5 + 2 = 7.
                DispMainSc.DispBG((ushort)(usStageNo * 5 + usSubStageNo)); //特に背景やボタンを
                DispMainSc.DispLife(usLife); //いのち表示
                GameSound.PlayBGM((int)GameBGM_CODE.BGM_MAIN); //BGMを再生
                usJobStep = (ushort)BJOB_STEP.BJOB_FADEIN;
                break;
            case BJOB_STEP.BJOB_FADEIN: //フェードイン(背景のジョブ)
                // FadeIN(1) returns 0 while the fade is still running, so the machine stays in
                // this step until it reports completion.
                if (system.FadeIN(1) == 0)
                    break;
                system.DeleteFadeInOut(); //フェードイン・アウトオブジェクトを削除
                usJobStep = (ushort)BJOB_STEP.BJOB_PLAY;
                break;
            case BJOB_STEP.BJOB_PLAY:
                // GamePlay returns 0 when nothing decisive happened, 1 for a bomb hit and 2 for a
                // completed board.
                iRet = GamePlay();
                if (iRet == 1) //爆弾を踏んだ
                {
                    GameSound.PlaySE((int)GameSE_CODE.SE_BOMBER, 3); //こわれる音
                    usLife--; //ライフ減
                    DispMainSc.DispLife(usLife); //ライフ表示

                    // With 2 lives, the first hit leaves 1 and goes to the miss sequence; the
                    // second leaves 0 and goes to game over.
                    if (usLife > 0)
                    {
                        // The miss step counter must be reset here, before the first GameMissJob
                        // call.
                        GameMissJobInit(); //ミス時用初期化
                        usJobStep = (ushort)BJOB_STEP.BJOB_MISS;
                    }
                    else
                    {
                        // Resets the game-over step and button alpha before GameOverJob starts
                        // running.
                        GameOverJobInit(); //いのちが無い場合はGameOver時へ
                        usJobStep = (ushort)BJOB_STEP.BJOB_GAMEOVER;
                    }
                }
                else if (iRet == 2) //リザルトへ
                {
                    usJobStep = (ushort)BJOB_STEP.BJOB_RESULT;
                }
                break;
            case BJOB_STEP.BJOB_MISS: //踏んだ場合
                iRet = GameMissJob();
                if (iRet == 1)
                    usJobStep = (ushort)BJOB_STEP.BJOB_PLAY;
                else if (iRet == 2) //リザルトへ
                    usJobStep = (ushort)BJOB_STEP.BJOB_RESULT;
                break;
            case BJOB_STEP.BJOB_GAMEOVER: //ゲームオーバー時
                iRet = GameOverJob();
                if (iRet == 1) //GameInitEveryの処理だけ行ってそのサブステージから再挑戦
                {
                    // BJOB_INIT keeps usSubStageNo, so lives go back to 2 and a new random layout
                    // is drawn for the same board size and bomb count.
                    usJobStep = (ushort)BJOB_STEP.BJOB_INIT;
                }
                else if (iRet == 2)
                {
                    UnityEngine.SceneManagement.SceneManager.LoadScene("title");//タイトルにもどる
                }
                break;
            case BJOB_STEP.BJOB_RESULT:
                // Passing 1 advances the clear sequence that StageClearJob(0) started; it returns
                // 1 after the fade-out, having already incremented usSubStageNo.
                iRet = StageClearJob(1);
                // The test below sees the incremented number, so clearing sub-stage 3 gives 4 and
                // returns to the title, while clearing 0 to 2 leads to the next board.
                if (iRet == 1)
                {
                    //リザルトシーンはない
                    if (usSubStageNo >= 4)//最後のサブステージをクリアしたら
                    {
                        system.FadeOUT(0); //フェードアウトなど
                        UnityEngine.SceneManagement.SceneManager.LoadScene("title");//タイトルにもどる
                    }
                    else
                        usJobStep = (ushort)BJOB_STEP.BJOB_INIT; //Stage更新してゲーム最初の処理から行う。
                }
                break;
            case BJOB_STEP.BJOB_NEXT_MAINSTAGE:
                // Waits for FadeOUT(1) to report the end of the fade before handing 1 back to the
                // caller.
                if (system.FadeOUT(1) == 0)
                    break;
                return 1;
            default:
                break;
        }
        return 0;
    }

    //爆弾を配置する
    public static void MakeBomberData(int cnt)
    {
        // Draws cnt distinct cells without repeats: usDataCalc holds the free cell indexes, a
        // random slot among the first range entries is taken and the tail is shifted left over it,
        // so the pool shrinks by one each draw. cnt must not exceed iGyo * iRetsu.
        int i;

        //計算用データ構成
        for (i = 0; i < iGyo * iRetsu; i++)
        {
            usDataCalc[i] = (ushort)i;
            // Every active cell starts at 0 so the neighbour counts can later be added on top.
            bBomberData[i / iRetsu, i % iRetsu] = 0;
        }

        //爆弾配置箇所決定
        int num;
        int range = iGyo * iRetsu;
        for (i = 0; i < cnt; i++)
        {
            // Random.Range with int arguments never returns the upper bound, so the draw is always
            // one of the range free pool positions.
            num = UnityEngine.Random.Range(0, range); //num個目の箇所にボンバーを設置

            // A pool entry maps to row entry / iRetsu and column entry % iRetsu; e.g. on a
            // 20-column board entry 45 is row 2, column 5.
            bBomberData[usDataCalc[num] / iRetsu, usDataCalc[num] % iRetsu] = 255; //ボンバー設置箇所を記録

            // Shifting removes the drawn index; e.g. drawing slot 3 from 0,1,2,3,4,... leaves
            // 0,1,2,4,5,..., and after range shrinks the drawn value can no longer be picked.
            for (; num < iGyo * iRetsu - 1; num++) //その次以降
                usDataCalc[num] = usDataCalc[num + 1];

            range--; //1引く
        }

        //数字データ配置
        MakeNumberData();
    }

    //数字データ置く
    public static void MakeNumberData()
    {
        // Adds 1 to each non-bomb cell for every bomb among its up to eight neighbours, with the
        // row and column edge tests keeping every index inside the board. Bomb cells keep 255, so
        // afterwards 0 to 8 are counts; e.g. a cell with bombs directly above and to its right
        // ends at 2.
        for (int i = 0; i < iGyo; i++)
        {
            for (int j = 0; j < iRetsu; j++)
            {
                // Bomb cells are skipped because a byte increment would wrap 255 to 0 and erase
                // the bomb.
                if (bBomberData[i, j] != 255)
                {
                    if (i != 0) //上の行
                    {
                        if (bBomberData[i - 1, j] == 255)
                            bBomberData[i, j]++;
                        if (j != 0 && bBomberData[i - 1, j - 1] == 255)
                            bBomberData[i, j]++;
                        if (j != iRetsu - 1 && bBomberData[i - 1, j + 1] == 255)
                            bBomberData[i, j]++;
                    }

                    //自分のの行
                    if (j != 0 && bBomberData[i, j - 1] == 255)
                        bBomberData[i, j]++;
                    if (j != iRetsu - 1 && bBomberData[i, j + 1] == 255)
                        bBomberData[i, j]++;

                    if (i != iGyo - 1) //下の行
                    {
                        if (bBomberData[i + 1, j] == 255)
                            bBomberData[i, j]++;
                        if (j != 0 && bBomberData[i + 1, j - 1] == 255)
                            bBomberData[i, j]++;
                        if (j != iRetsu - 1 && bBomberData[i + 1, j + 1] == 255)
                            bBomberData[i, j]++;
                    }
                }
            }
        }
    }

    //ゲーム画面
    public static int GamePlay()
    {
        // Handles at most one Fire1 tap and one Fire2 tap per frame: Fire1 opens a closed cell and
        // Fire2 toggles a flag. Returns 1 when a bomb was opened, 2 when the board is complete,
        // otherwise 0.
        Vector3 v;
        // These locals hide the board-size fields of the same name, so in this method iGyo and
        // iRetsu are the tapped row and column.
        int iGyo, iRetsu;

        //Fire1の処理
        if (TouchFunc.CheckTouchCondition("Fire1") == 2)
        {
            v = TouchFunc.CheckTouchPosi();

            if (v.y >= 64)
            {
                // Integer division by the cell size after removing the top strip; e.g. a tap at
                // (100, 160) on 48-pixel cells gives row (160 - 64) / 48 = 2 and column 100 / 48 =
                // 2.
                iGyo = (int)(v.y - 64) / iMasuSize;//64はSubStage表示の分
                iRetsu = (int)(v.x) / iMasuSize;

                // Only closed cells react; opened and flagged cells ignore Fire1, so a flag
                // protects its cell.
                if (bOpenData[iGyo, iRetsu] == 255)
                {
                    GameSound.PlaySE((int)GameSE_CODE.SE_LEFT_OPEN, 1); //カチャン設置音鳴らす
                    // The cell is marked opened before ZeroCheck runs, so the spreading fill does
                    // not reopen it or recurse back into it.
                    bOpenData[iGyo, iRetsu] = 0;
                    DispMainSc.BlockChange(iGyo, iRetsu, 0); //変更

                    // A zero count opens the surrounding area through ZeroCheck; a numbered cell
                    // only shows its own number.
                    if (bBomberData[iGyo, iRetsu] == 0)
                        ZeroCheck(iGyo, iRetsu);
                    else if (bBomberData[iGyo, iRetsu] == 255) //ドカンで終了時処理
                    {
                        // The effect is placed 25 pixels off the tap point on both axes.
                        DispMainSc.DispBomberEffect((int)(v.x) - 25, (int)(v.y) - 25); //ドカン
                        // Kept so that GameMissJob can turn the hit cell into a flag.
                        iLastGyo = iGyo; //最後に踏んだ行格納
                        iLastRetsu = iRetsu; //最後に踏んだ列格納
                        return 1; //終了したことを伝える
                    }
                    // Completion is checked after every open, since the last safe cell may be the
                    // one just opened.
                    if (OpenBlockCheck() == 1)
                    {
                        StageClearJob(0); //ステージクリア時の初期化
                        return 2; //次リザルト画面
                    }
                }
            }
        }

        //Fire2の処理
        if (TouchFunc.CheckTouchCondition("Fire2") == 2)
        {
            v = TouchFunc.CheckTouchPosi();

            if (v.y >= 64)
            {
                iGyo = (int)(v.y - 64) / iMasuSize;//64はSubStage表示の分
                iRetsu = (int)(v.x) / iMasuSize;

                if (bOpenData[iGyo, iRetsu] == 255) //まだ何も置かれていなければ
                {
                    GameSound.PlaySE((int)GameSE_CODE.SE_RIGHT_OPEN, 1); //爆弾に印つけられる音鳴らす
                    // Placing a flag can complete the board, because OpenBlockCheck also counts
                    // flags.
                    bOpenData[iGyo, iRetsu] = 1;
                    DispMainSc.BlockChange(iGyo, iRetsu, 1);//変更
                    if (OpenBlockCheck() == 1)
                    {
                        StageClearJob(0); //ステージクリア時の初期化
                        return 2; //次リザルト画面
                    }
                }
                else if (bOpenData[iGyo, iRetsu] == 1) //爆弾に印の場合
                {
                    GameSound.PlaySE((int)GameSE_CODE.SE_RIGHT_OPEN, 1); //爆弾に印つけられる音鳴らす
                    // Removing a flag closes the cell again; the result of the check below is
                    // ignored and the call only refreshes the remaining-flag display.
                    bOpenData[iGyo, iRetsu] = 255;
                    DispMainSc.BlockChange(iGyo, iRetsu, 2);//変更
                    OpenBlockCheck();
                }
            }
        }
        return 0;
    }

    //0チェック
    public static void ZeroCheck(int gyo, int retsu)
    {
        //上の行
        if (gyo != 0)
        {
            // Opens the eight neighbours of an opened zero cell. A zero cell has no adjacent
            // bombs, so every neighbour is safe: closed zero neighbours are opened and recursed
            // into, closed numbered ones (below 9, never a bomb's 255) are opened without
            // recursing, and flagged or opened cells are left alone. Marking a cell opened before
            // its recursive call means each cell is entered at most once; recursion depth grows
            // with the size of the connected zero area.
            if (bBomberData[gyo - 1, retsu] == 0) //0ならもう一回操作を行う
            {
                if (bOpenData[gyo - 1, retsu] == 255)
                {
                    bOpenData[gyo - 1, retsu] = 0;
                    DispMainSc.BlockChange(gyo - 1, retsu, 0);
                    ZeroCheck(gyo - 1, retsu);
                }
            }
            else if (bBomberData[gyo - 1, retsu] < 9 && bOpenData[gyo - 1, retsu] == 255)
            {
                bOpenData[gyo - 1, retsu] = 0;
                DispMainSc.BlockChange(gyo - 1, retsu, 0);
            }

            // Each diagonal and side neighbour has its own edge test, so cells in the first or
            // last row or column touch only neighbours that exist.
            if (retsu != iRetsu - 1)
            {
                if (bBomberData[gyo - 1, retsu + 1] == 0) //0ならもう一回操作を行う
                {
                    if (bOpenData[gyo - 1, retsu + 1] == 255)
                    {
                        bOpenData[gyo - 1, retsu + 1] = 0;
                        DispMainSc.BlockChange(gyo - 1, retsu + 1, 0);
                        ZeroCheck(gyo - 1, retsu + 1); //indexを変えて再帰的に行う
                    }
                }
                else if (bBomberData[gyo - 1, retsu + 1] < 9 && bOpenData[gyo - 1, retsu + 1] == 255)
                {
                    bOpenData[gyo - 1, retsu + 1] = 0;
                    DispMainSc.BlockChange(gyo - 1, retsu + 1, 0);
                }
            }
            if (retsu != 0)
            {
                if (bBomberData[gyo - 1, retsu - 1] == 0) //0ならもう一回操作を行う
                {
                    if (bOpenData[gyo - 1, retsu - 1] == 255)
                    {
                        bOpenData[gyo - 1, retsu - 1] = 0;
                        DispMainSc.BlockChange(gyo - 1, retsu - 1, 0);
                        ZeroCheck(gyo - 1, retsu - 1); //indexを変えて再帰的に行う
                    }
                }
                else if (bBomberData[gyo - 1, retsu - 1] < 9 && bOpenData[gyo - 1, retsu - 1] == 255)
                {
                    bOpenData[gyo - 1, retsu - 1] = 0;
                    DispMainSc.BlockChange(gyo - 1, retsu - 1, 0);
                }
            }
        }

        //同じ行
        if (retsu != iRetsu - 1)
        {
            if (bBomberData[gyo, retsu + 1] == 0) //0ならもう一回操作を行う
            {
                if (bOpenData[gyo, retsu + 1] == 255)
                {
                    bOpenData[gyo, retsu + 1] = 0;
                    DispMainSc.BlockChange(gyo, retsu + 1, 0);
                    ZeroCheck(gyo, retsu + 1); //indexを変えて再帰的に行う
                }
            }
            else if (bBomberData[gyo, retsu + 1] < 9 && bOpenData[gyo, retsu + 1] == 255)
            {
                bOpenData[gyo, retsu + 1] = 0;
                DispMainSc.BlockChange(gyo, retsu + 1, 0);
            }
        }
        if (retsu != 0)
        {
            if (bBomberData[gyo, retsu - 1] == 0) //0ならもう一回操作を行う
            {
                if (bOpenData[gyo, retsu - 1] == 255)
                {
                    bOpenData[gyo, retsu - 1] = 0;
                    DispMainSc.BlockChange(gyo, retsu - 1, 0);
                    ZeroCheck(gyo, retsu - 1); //indexを変えて再帰的に行う
                }
            }
            else if (bBomberData[gyo, retsu - 1] < 9 && bOpenData[gyo, retsu - 1] == 255)
            {
                bOpenData[gyo, retsu - 1] = 0;
                DispMainSc.BlockChange(gyo, retsu - 1, 0);
            }
        }

        //下の行
        if (gyo != iGyo - 1)
        {
            // The row below follows the same pattern and is skipped on the last row.
            if (bBomberData[gyo + 1, retsu] == 0) //0ならもう一回操作を行う
            {
                if (bOpenData[gyo + 1, retsu] == 255)
                {
                    bOpenData[gyo + 1, retsu] = 0;
                    DispMainSc.BlockChange(gyo + 1, retsu, 0);
                    ZeroCheck(gyo + 1, retsu); //indexを変えて再帰的に行う
                }
            }
            else if (bBomberData[gyo + 1, retsu] < 9 && bOpenData[gyo + 1, retsu] == 255)
            {
                bOpenData[gyo + 1, retsu] = 0;
                DispMainSc.BlockChange(gyo + 1, retsu, 0);
            }
            if (retsu != iRetsu - 1)
            {
                if (bBomberData[gyo + 1, retsu + 1] == 0) //0ならもう一回操作を行う
                {
                    if (bOpenData[gyo + 1, retsu + 1] == 255)
                    {
                        bOpenData[gyo + 1, retsu + 1] = 0;
                        DispMainSc.BlockChange(gyo + 1, retsu + 1, 0);
                        ZeroCheck(gyo + 1, retsu + 1); //indexを変えて再帰的に行う
                    }
                }
                else if (bBomberData[gyo + 1, retsu + 1] < 9 && bOpenData[gyo + 1, retsu + 1] == 255)
                {
                    bOpenData[gyo + 1, retsu + 1] = 0;
                    DispMainSc.BlockChange(gyo + 1, retsu + 1, 0);
                }
            }
            if (retsu != 0)
            {
                if (bBomberData[gyo + 1, retsu - 1] == 0) //0ならもう一回操作を行う
                {
                    if (bOpenData[gyo + 1, retsu - 1] == 255)
                    {
                        bOpenData[gyo + 1, retsu - 1] = 0;
                        DispMainSc.BlockChange(gyo + 1, retsu - 1, 0);
                        ZeroCheck(gyo + 1, retsu - 1); //indexを変えて再帰的に行う
                    }
                }
                else if (bBomberData[gyo + 1, retsu - 1] < 9 && bOpenData[gyo + 1, retsu - 1] == 255)
                {
                    bOpenData[gyo + 1, retsu - 1] = 0;
                    DispMainSc.BlockChange(gyo + 1, retsu - 1, 0);
                }
            }
        }
    }

    //Fire0とFire1チェック
    //Fire1が構成爆弾の数と同じになったらかつFire0が構成爆弾と同じならリザルトへ
    public static int OpenBlockCheck()
    {
        // Decides whether the round is won and refreshes the remaining-flag display. Opened cells
        // must equal cells minus bombs, no flag may sit on a zero-count cell, and the flags must
        // reach the bomb count. Example on a 240-cell board with 30 bombs: 210 opened cells leave
        // 30, so winning needs all 30 flagged.
        int iCnt;
        int iFire0Cnt = 0;
        int iFire1Cnt = 0;
        int iExactBomber = 0;

        for (iCnt = 0; iCnt < iGyo; iCnt++)
        {
            for (int i = 0; i < iRetsu; i++)
            {
                if (bOpenData[iCnt, i] == 0)
                    iFire0Cnt++;
                else if (bOpenData[iCnt, i] == 1)
                {
                    iFire1Cnt++;
                    if (bBomberData[iCnt, i] == 0) //Fire1の中でもどれだけ正確に爆弾あったか（0に印を付けているかどうか）チェック
                        iExactBomber++;
                }
            }
        }
        // Reused as flags still to place; more flags than bombs shows 0 rather than a negative
        // value cast to ushort.
        iFire1Cnt = usBomberCnt - iFire1Cnt;
        if (iFire1Cnt < 0)
            iFire1Cnt = 0;
        // Only when every safe cell is open can the flag conditions end the round; otherwise the
        // result is 0.
        if (iFire0Cnt == iGyo * iRetsu - usBomberCnt)
        {
            DispMainSc.DispFlagCnt((ushort)iFire1Cnt);//残りの印の数を更新表示
            if (iExactBomber == 0 && iFire1Cnt == 0) //Fire1のブロック数と爆弾数が一緒でももしかしたら厳密には数が違うかもしれないので一応チェック
                return 1;
            else
                return 0;
        }
        DispMainSc.DispFlagCnt((ushort)iFire1Cnt);
        return 0;
    }


    //=======ミス時初期化===========================
    public static void GameMissJobInit()
    {
        // Must run before the first GameMissJob call so the sequence starts at step 0.
        usMissStep = 0;
    }

    //=======ミスが起こった場合のプログラム-======
    public static int GameMissJob()
    {
        // Advances one step per call: sound, a 1-second wait measured in frame time, then the hit
        // cell is flagged. Returns 0 while running, 1 to resume play and 2 if that flag completed
        // the board.
        switch (usMissStep)
        {
            case 0://音を鳴らす
                GameSound.PlaySE((int)GameSE_CODE.SE_BOMBER, 3); //こわれる音
                fWaitTime = 0;
                usMissStep++;
                break;
            case 1:
                fWaitTime += Time.deltaTime;
                if (fWaitTime >= 1.0f) //1秒待つ
                    usMissStep = 10;
                break;
            case 10:
                // The cell of the bomb that was hit becomes flagged, so it counts toward the clear
                // check and cannot be stepped on again; if that completes the board, the round is
                // cleared.
                bOpenData[iLastGyo, iLastRetsu] = 1;
                DispMainSc.BlockChange(iLastGyo, iLastRetsu, 1); //変更
                if (OpenBlockCheck() == 1)
                {
                    StageClearJob(0); //ステージクリア時の初期化
                    return 2; //次リザルト画面
                }
                return 1;
        }
        return 0;
    }

    //=======いのちが0の時の初期化
    public static void GameOverJobInit()
    {
        // Both must be reset before GameOverJob, because step 12 applies fAlpha to the buttons at
        // once.
        usGameOverStep = 0;
        fAlpha = 0; //GameOverのActive
    }

    //=======いのちが0の時のプログラム-======
    public static int GameOverJob()
    {
        // Per-call sequence: sound, 1-second wait, game-over display, 4-second wait, buttons shown
        // at alpha 0 and raised by 0.025 per call (about 40 calls to full opacity), then a wait
        // for a tap. Returns 1 for retry and 2 for title only once the fade-out ends, otherwise 0.
        switch (usGameOverStep)
        {
            case 0: //音を鳴らす
                GameSound.StopBGM();
                GameSound.PlaySE((int)GameSE_CODE.SE_BOMBER, 3); //こわれる音
                fWaitTime = 0;
                usGameOverStep++;
                break;
            case 1:
                fWaitTime += Time.deltaTime;
                if (fWaitTime >= 1.0f) //1秒待つ
                    usGameOverStep = 10;
                break;
            case 10:
                GameSound.PlaySE((int)GameSE_CODE.SE_GAMEOVER, 5); //GameOverの音を鳴らす
                DispMainSc.DispGameOver();
                fWaitTime = 0;
                usGameOverStep++;
                break;
            case 11:
                fWaitTime += Time.deltaTime;
                if (fWaitTime >= 4.0f) //4秒待つ
                    usGameOverStep = 12;
                break;
            case 12:
                DispMainSc.DispGameOverButton();
                DispMainSc.ContinueObj.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, fAlpha); //このままだと階層構造が浅いのでこのプログラムの中からやる
                DispMainSc.GoTitleObj.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, fAlpha); //このままだと階層構造が浅いのでこのプログラムの中からやる
                usGameOverStep++;
                break;
            case 13:
                fAlpha += 0.025f;
                DispMainSc.ContinueObj.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, fAlpha); //このままだと階層構造が浅いのでこのプログラムの中からやる
                DispMainSc.GoTitleObj.GetComponent<Renderer>().material.color = new Color(1.0f, 1.0f, 1.0f, fAlpha); //このままだと階層構造が浅いのでこのプログラムの中からやる
                if (fAlpha >= 1.0f)
                    usGameOverStep++;
                break;
            case 14://タッチ待ち
                // CheckTouch result 1 selects retry and 2 the title; any other value keeps waiting
                // in this step.
                switch (TouchFunc.CheckTouch(ResultTouchData.GameOverBtnRect))
                {
                    //最初から
                    case 1:
                        DispMainSc.ContinueObj.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, 1.0f); //タップしたのでわかるように色を変える
                        system.FadeOUT(0);
                        // Steps 100 and 200 both wait for the fade-out and differ only in the
                        // value returned to GameJob.
                        usGameOverStep = 100;
                        break;
                    //タイトルへ
                    case 2:
                        DispMainSc.GoTitleObj.GetComponent<Renderer>().material.color = new Color(0.5f, 0.5f, 0.5f, 1.0f); //タップしたのでわかるように色を変える
                        system.FadeOUT(0);
                        usGameOverStep = 200;
                        break;
                }
                break;
            case 100: //最初からの場合（初期化ジョブから）
                if (system.FadeOUT(1) != 0) //SubStageの方の処理
                {
                    DispMainSc.BGDelete(1);
                    return 1;
                }
                break;
            case 200:
                if (system.FadeOUT(1) != 0) //SubStageの方の処理
                {
                    DispMainSc.BGDelete(1);
                    return 2;
                }
                break;
        }
        return 0;
    }

    //=======StageClear関係の処理==========
    public static int StageClearJob(int init_flag)
    {
        // Called with 0 once, when the board is completed, to reset the sequence and switch to the
        // clear sound; later called with any other value once per frame to advance it. Returns 1
        // only when the final fade-out has ended.
        if (init_flag == 0)
        {
            usStageClearStep = 0;
            fWaitTime = 0; //時間で分岐する場合のタイマー
            GameSound.StopBGM(); //今のBGMを止める
            GameSound.PlaySE((int)GameSE_CODE.SE_CLEAR, 5); //リザルトの音を鳴らす
            return 0;
        }

        switch (usStageClearStep)
        {
            case 0: //進行データ更新
                fWaitTime += Time.deltaTime;
                if (fWaitTime >= 1.0f)
                {
                    // Saved progress is raised to the next sub-stage only if it is not already
                    // beyond it; e.g. clearing sub-stage 2 with a saved 1 stores 3, while a saved
                    // 4 is kept. Stage numbers above 3 save nothing.
                    switch (usStageNo)
                    {
                        case 0:
                            if (backup.iStage1 <= usSubStageNo) //更新できる場合
                            {
                                backup.iStage1 = usSubStageNo + 1;
                                backup.GameDataSave();
                            }
                            break;
                        case 1:
                            if (backup.iStage2 <= usSubStageNo) //更新できる場合
                            {
                                backup.iStage2 = usSubStageNo + 1;
                                backup.GameDataSave();
                            }
                            break;
                        case 2:
                            if (backup.iStage3 <= usSubStageNo) //更新できる場合
                            {
                                backup.iStage3 = usSubStageNo + 1;
                                backup.GameDataSave();
                            }
                            break;
                        case 3:
                            if (backup.iStage4 <= usSubStageNo) //更新できる場合
                            {
                                backup.iStage4 = usSubStageNo + 1;
                                backup.GameDataSave();
                            }
                            break;
                    }
                    // The sequence moves on after the 1-second wait whether or not anything was
                    // saved.
                    usStageClearStep = 10;
                }
                break;
            case 10: //画像表示
                DispMainSc.DispStageClear();//ColorizeSoundを表示
                fWaitTime = 0; //時間で分岐する場合のタイマー
                usStageClearStep++;
                break;
            case 11://5秒まち
                fWaitTime += Time.deltaTime;
                if (fWaitTime >= 5.0f)
                {
                    usStageClearStep = 20;
                }
                break;
            case 20:
                DispMainSc.BGDelete(0); //消しておく
                usStageClearStep++;
                break;
            case 21://画面をタップで次へ
                if (TouchFunc.CheckTouchCondition("Fire1") == 2) //一回タップしたかチェック、タップされたらフェード処理へ移る
                {
                    system.FadeOUT(0);
                    usStageClearStep = 100;
                }
                break;
            case 100:
                if (system.FadeOUT(1) != 0) //フェードアウトの終わりを待つ
                {
                    DispMainSc.BGDelete(1); //描画オブジェクトを削除
                    // GameJob's last-sub-stage test and the next BJOB_INIT both depend on this
                    // increment having happened before 1 is returned.
                    usSubStageNo++; //ステージ進める
                    return 1;//メイン処理へ
                }
                break;
        }
        return 0;
    }
}
