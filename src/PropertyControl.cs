/*
 * Runs five board power-ups: refresh, one-cell hit, 3x3 hit, row clear and column clear. Each runs
 * only when its PropertyData count is positive, spends one through GameDataManager, then tweens a
 * helper object and spawns particles from ParticleExamples. Frames in property_array preview the
 * target while a power-up is aimed. CreatePropertyBootm must build the frames for a given tag
 * before ResetPropertyBootmPosition places them with the same tag, and HideAllproperty hides them.
 * Start must run first: it resets the hover indices, fills ParticleExamples and starts the
 * particle-pruning coroutine.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class PropertyControl : MonoBehaviour {
    public GameUIManager gum;
    public GameObject animation_lucar;
    public GameObject animation_snowman;
    public GameObject property_di;
    public GameObject property_di1;
    public GameObject snow_road;
    public GameObject one_moban;
    /// <summary>
    /// Per-cell step time for the row sweep and the one-cell swing; the row clear also reuses it as
    /// the 0.2-unit distance neighbouring rows bounce by.
    /// </summary>
    private const float move_time_lucar = 0.2f;
    public GameObject effect_mobang, effect_snow1, effect_snow2, effect_snow3, effect_snow4, effect_snow5, effect_snow6, effect_nine;
    /// <summary>
    /// Filled in initEffect in the order of the effect_tag_* constants, so each constant is its
    /// index.
    /// </summary>
    private GameObject[] ParticleExamples;
    public AudioPlayer audioPlayer;
    /// <summary>
    /// Highlight frames made by CreatePropertyBootm; they are destroyed and rebuilt on each call.
    /// </summary>
    private List<GameObject> property_array = new List<GameObject>();
    /// <summary>
    /// Every spawned particle object, pruned of destroyed entries by CheckForDeletedParticles.
    /// </summary>
    private List<GameObject> onScreenParticles = new List<GameObject>();
    // The pieces counted on the hovered row or column, kept until another row or column is hovered.
    private int height_x, ver_y, num_heng, num_shu;
    /// <summary>
    /// Elapsed time of the current frame sweep in ResetPropertyBootmPosition; 0 means the next call
    /// starts a new sweep.
    /// </summary>
    private float leiji_time;
    private const float move_time_snowman = 0.3f;

    /// <summary>
    /// Shorthand for JMFUtils.gm, used for the board, its size and cell destruction.
    /// </summary>
    static GameManager gm
    {
        get
        {
            return JMFUtils.gm;
        }
    }

    void Start()
    {
        // Adds zero coins and then refreshes the coin label, so the label matches the stored count
        // at start.
        GameDataManager.Instance.addConin_Count(0);
        gm.gum.changeCoinNumLabel();
        // -1 matches no real row or column, so the first hover in ResetPropertyBootmPosition
        // always counts as a change.
        height_x = -1;
        ver_y = -1;
        initEffect();
        // Started by name; it loops for the life of the component unless StopAllCoroutines halts
        // it.
        StartCoroutine("CheckForDeletedParticles");
    }

    /// <summary>
    /// The Add order must stay in step with the effect_tag_* values below, because createEffect
    /// indexes the array with them.
    /// </summary>
    void initEffect()
    {
        List<GameObject> _effectList = new List<GameObject>();
        _effectList.Add(effect_mobang);
        _effectList.Add(effect_snow1);
        _effectList.Add(effect_snow2);
        _effectList.Add(effect_snow3);
        _effectList.Add(effect_snow4);
        _effectList.Add(effect_snow5);
        _effectList.Add(effect_snow6);
        _effectList.Add(effect_nine);
        ParticleExamples = _effectList.ToArray();
    }

    /// <summary>
    /// Indexes into ParticleExamples; createEffect accepts only 0 to 7.
    /// </summary>
    private const int effect_tag_moban = 0;
    private const int effect_tag_snow1 = 1;
    private const int effect_tag_snow2 = 2;
    private const int effect_tag_snow3 = 3;
    private const int effect_tag_snow4 = 4;
    private const int effect_tag_snow5 = 5;
    private const int effect_tag_snow6 = 6;
    private const int effect_tag_nine = 7;

    public void ReFresh()
    {
        // With no refresh left nothing happens, not even a sound.
        if (PropertyData.property_num_ref > 0)
        {
            RefreshNotBuy();
        }
    }
    //as 道具刷新的函数
    private void RefreshNotBuy()
    {
        //as 改变可用道具的数量
        audioPlayer.game_prop1.play_withoutGM(audioPlayer);
        GameDataManager.Instance.addPropertyNumRef(-1);
        // The status values 1 to 5 passed here and below follow the same numbering as current_tag
        // in CreatePropertyBootm: 1 refresh, 2 one cell, 3 nine cells, 4 row, 5 column.
        gum.changePropertystatus(1);
        gm.property_refreash();
    }

    public void BoomOne(int i, int j)
    {

        if (PropertyData.property_num_one > 0)
        {
            OneNotBuy(i, j);
        }
    }
    //as 一个炸弹的函数
    private void OneNotBuy(int i, int j)
    {
        GameDataManager.Instance.addPropertyNumOne(-1);
        gum.changePropertystatus(2);
        // i and j index gm.board directly with no range check here.
        Board target_board = gm.board[i, j];
        // Moves one_moban to the target cell with a fixed x offset, keeping its own z.
        one_moban.transform.position = new Vector3(3.002666f + target_board.position.x, target_board.position.y, one_moban.transform.position.z);
        one_moban.SetActive(true);
        // A new TweenAlpha from 1 to 1 with duration 0 pins the object fully opaque before it
        // swings.
        TweenAlpha alpha_TWEEN = one_moban.AddComponent<TweenAlpha>();
        alpha_TWEEN.duration = 0;
        alpha_TWEEN.from = 1;
        alpha_TWEEN.to = 1;
        alpha_TWEEN.ResetToBeginning();
        alpha_TWEEN.Play();
        // The object's first TweenRotation restarts after a 0.2 s delay and lasts 0.05 s, so it
        // ends at 0.25 s.
        TweenRotation rotation_TWEEN1 = one_moban.GetComponent<TweenRotation>();
        rotation_TWEEN1.delay = move_time_lucar;
        rotation_TWEEN1.duration = 0.05f;
        rotation_TWEEN1.ResetToBeginning();
        rotation_TWEEN1.Play();
        // A second, added rotation swings z from 0 over move_time_lucar (0.2 s).
        TweenRotation rotation_TWEEN = one_moban.AddComponent<TweenRotation>();
        rotation_TWEEN.duration = move_time_lucar;
        rotation_TWEEN.from = new Vector3(0, 0, 0);
        rotation_TWEEN.to = new Vector3(0, 0, -90.66522f);
        rotation_TWEEN.Play();
        // The 0.25 s delay equals the 0.2 s swing plus the 0.05 s follow-up, so the hit lands as
        // the motion ends.
        StartCoroutine(oneAnimation(0.25f, target_board));
        audioPlayer.game_prop2.play_withoutGM(audioPlayer);
    }
    //as 动画播放完全的函数
    public void oneAnimationFinish(GameObject obj)
    {
        // Public follow-up that swings one_moban back and then fades it over 1.2 s.
        TweenRotation rotation_TWEEN = one_moban.AddComponent<TweenRotation>();
        rotation_TWEEN.from = new Vector3(0, 0, 84.9238f);
        rotation_TWEEN.to = new Vector3(0, 0, -25);
        rotation_TWEEN.duration = move_time_lucar;
        rotation_TWEEN.Play();
        // GetComponent returns the first TweenAlpha on the object, so the fade restarts that
        // tween.
        TweenAlpha alpha_TWEEN = one_moban.GetComponent<TweenAlpha>();
        alpha_TWEEN.duration = 1.2f;
        alpha_TWEEN.ResetToBeginning();
        alpha_TWEEN.Play();
    }

    public void oneAnimationAlpuhFinish(GameObject obj)
    {
        // Hides whichever object is passed in, not necessarily one_moban.
        obj.SetActive(false);
    }


    //as 一个协程  延时产生一个滴落产生的碎片
    IEnumerator oneAnimation(float delay, Board _board)
    {
        yield return new WaitForSeconds(delay);
        createEffect(effect_tag_moban, _board.position);
        // Lollipop pieces take SplashDamage instead of a direct destroyInTime.
        if (_board.pd is LollipopPiece_2 || _board.pd is LollipopPiece)
        {
            _board.SplashDamage();
        }
        else
        {
            gm.destroyInTime(_board, 0, 10);
        }
    }


    public void BoomNine(int x, int y)
    {
        if (PropertyData.property_num_nine > 0)
        {
            NineNotBuy(x, y);
            // The effect and sound follow NineNotBuy, so both happen only when a nine count was
            // available.
            createEffect(effect_tag_nine, gm.board[x, y].position);
            audioPlayer.game_prop3.play_withoutGM(audioPlayer);
        }
    }
    //as 九个物品消除的函数
    private void NineNotBuy(int x, int y)
    {
        GameDataManager.Instance.addPropertyNumNine(-1);
        gum.changePropertystatus(3);
        // Walks the 3x3 block around (x, y) and skips cells off the board; at corner (0,0) only 4
        // cells are hit.
        for (int i = x - 1; i <= x + 1; i++)
        {
            for (int j = y - 1; j <= y + 1; j++)
            {
                if (i >= 0 && j >= 0 && i < gm.boardWidth && j < gm.boardHeight)
                {
                    Board board_0 = gm.board[i, j];
                    // Same lollipop rule as oneAnimation: SplashDamage for those, destroyInTime
                    // for the rest.
                    if (board_0.pd is LollipopPiece_2 || board_0.pd is LollipopPiece)
                    {
                        board_0.SplashDamage();
                    }
                    else
                    {
                        gm.destroyInTime(board_0, 0, 10);
                    }
                }
            }
        }
    }

    //as 横向消除一行物品的函数
    public void BoomHorizontal(int tag)
    {
        if (PropertyData.property_num_h > 0)
        {
            HorizontalNotBuy(tag);
        }
    }

    /// <summary>
    /// The clearing is scheduled inside the loop. The count is spent afterwards, and only if at
    /// least one cell qualified.
    /// </summary>
    private void HorizontalNotBuy(int tag)
    {
        bool flag_yes = false;
        int tag_fraction = 0;

        for (int i = 0; i < gm.boardWidth; i++)
        {
            Board board_1 = gm.board[i, tag];
            // Skips missing or empty cells and cells whose pnd is gm.panelTypes[1].
            if (board_1 != null && board_1.piece != null && board_1.pnd != gm.panelTypes[1])
            {
                tag_fraction++;
                // Cell i is cleared at 0.2*i seconds, timed to the moving sweep. The last argument
                // grows by 10 per cleared cell: 10, 20, 30 and so on.
                gm.destroyInTimeHorizontal(board_1, move_time_lucar * (gm.boardWidth - 1), move_time_lucar * i, tag_fraction * 10);
                flag_yes = true;
            }


            // The row above (tag + 1) bounces as the sweep passes: it goes up 0.2 starting at
            // 0.2*i, then back down 0.2 s later.
            Board board_2 = tag + 1 < gm.boardHeight ? gm.board[i, tag + 1] : null;
            if (board_2 != null && board_2.piece != null && board_2.piece.thisPiece)
            {
                TweenPosition Tween_position_up = board_2.piece.thisPiece.AddComponent<TweenPosition>();
                Tween_position_up.from = new Vector3(board_2.localPos.x, board_2.localPos.y, board_2.localPos.z);
                Tween_position_up.to = new Vector3(board_2.localPos.x, board_2.localPos.y + move_time_lucar, board_2.localPos.z);
                Tween_position_up.delay = move_time_lucar * i;
                Tween_position_up.duration = move_time_lucar;
                Tween_position_up.Play();

                TweenPosition Tween_position_hide = board_2.piece.thisPiece.AddComponent<TweenPosition>();
                Tween_position_hide.from = new Vector3(board_2.localPos.x, board_2.localPos.y, board_2.localPos.z);
                Tween_position_hide.to = new Vector3(board_2.localPos.x, board_2.localPos.y - move_time_lucar, board_2.localPos.z);
                Tween_position_hide.delay = move_time_lucar * i + move_time_lucar;
                Tween_position_hide.duration = move_time_lucar;
                Tween_position_hide.Play();
            }


            // The row below mirrors that bounce: down first, then back up.
            Board board_3 = tag > 0 ? gm.board[i, tag - 1] : null;
            if (board_3 != null && board_3.piece != null && board_3.piece.thisPiece)
            {
                TweenPosition Tween_position_down = board_3.piece.thisPiece.AddComponent<TweenPosition>();
                Tween_position_down.from = new Vector3(board_3.localPos.x, board_3.localPos.y, board_3.localPos.z);
                Tween_position_down.to = new Vector3(board_3.localPos.x, board_3.localPos.y - move_time_lucar, board_3.localPos.z);
                Tween_position_down.delay = move_time_lucar * i;
                Tween_position_down.duration = move_time_lucar;
                Tween_position_down.Play();

                TweenPosition Tween_position_hide2 = board_3.piece.thisPiece.AddComponent<TweenPosition>();
                Tween_position_hide2.from = new Vector3(board_3.localPos.x, board_3.localPos.y, board_3.localPos.z);
                Tween_position_hide2.to = new Vector3(board_3.localPos.x, board_3.localPos.y + move_time_lucar, board_3.localPos.z);
                Tween_position_hide2.delay = move_time_lucar * i + move_time_lucar;
                Tween_position_hide2.duration = move_time_lucar;
                Tween_position_hide2.Play();
            }
        }

        if (flag_yes == true)
        {
            GameDataManager.Instance.addPropertyNumH(-1);
            gum.changePropertystatus(4);
            // The sweep runs from the first to the last cell of the row, 1.5 units above it.
            Board board_0 = gm.board[0, tag];
            Board board_last = gm.board[gm.boardWidth - 1, tag];

            Vector3 beginporition = new Vector3(board_0.position.x, board_0.position.y + 1.5f, board_0.position.z);
            Vector3 endposition = new Vector3(board_last.position.x, board_last.position.y + 1.5f, board_last.position.z);


            // Travel time equals the last cell's delay; with boardWidth 9 that is 0.2*8 = 1.6 s.
            Animation_lucar(beginporition, endposition, move_time_lucar * (gm.boardWidth - 1));
            audioPlayer.game_prop4.play_withoutGM(audioPlayer);
        }
    }

    public void BoomVertical(int tag)
    {
        if (PropertyData.property_num_v > 0)
        {
            VerticalBuy(tag);
        }
    }
    //as 纵向消除一列物品的函数
    private void VerticalBuy(int tag)
    {

        //as 判断能不能使用该道具    是否全部消除过
        bool flag_yes = false;
        int tag_fraction = 0;
        // The first pass only checks whether the column holds any piece; if none, nothing is spent
        // and nothing animates.
        for (int i = gm.boardHeight - 1; i >= 0; i--)
        {
            Board board_0 = gm.board[tag, i];
            if (board_0 != null && board_0.piece != null && board_0.piece.thisPiece != null)
            {
                flag_yes = true;
            }
        }
        if (flag_yes == true)
        {
            for (int i = gm.boardHeight - 1; i >= 0; i--)
            {
                Board board_1 = gm.board[tag, i];
                if (board_1 != null && board_1.piece != null && board_1.piece.thisPiece != null)
                {
                    // Delay grows with distance from the top row. With boardHeight 9, row 8 starts
                    // at 0 s and row 0 at 0.3*8 = 2.4 s.
                    StartCoroutine(show_snow_road(board_1, move_time_snowman * (gm.boardHeight - 1 - i)));
                }
            }
            // Clearing waits until the snowman reaches the bottom, 2.4 s in the same example.
            StartCoroutine(show_snow_Allroad(move_time_snowman * (gm.boardHeight - 1), tag));

            GameDataManager.Instance.addPropertyNumV(-1);
            gum.changePropertystatus(5);

            Board board_last = gm.board[tag, gm.boardHeight - 1];
            Board board_0 = gm.board[tag, 0];

            // The snowman runs from the top cell to the bottom cell over the same 0.3 s per row.
            AniMation_snowman(board_last.position, board_0.position, move_time_snowman * (gm.boardHeight - 1));
            audioPlayer.game_prop5.play_withoutGM(audioPlayer);
        }
    }
    //as 消除光波动画
    private void Animation_lucar(Vector3 beginporition, Vector3 endposition, float move_time)
    {
        // Reuses the object's existing TweenPosition with z forced to 0, restarting it from the
        // beginning each call.
        animation_lucar.SetActive(true);
        TweenPosition tween_animation_lucar = animation_lucar.GetComponent<TweenPosition>();
        tween_animation_lucar.from = new Vector3(beginporition.x, beginporition.y, 0);
        tween_animation_lucar.to = new Vector3(endposition.x, endposition.y, 0);
        tween_animation_lucar.duration = move_time;
        tween_animation_lucar.ResetToBeginning();
        tween_animation_lucar.Play();
    }

    private void AniMation_snowman(Vector3 beginporition, Vector3 endposition, float move_time)
    {
        animation_snowman.SetActive(true);
        TweenPosition tween_animation_snowman = animation_snowman.GetComponent<TweenPosition>();
        tween_animation_snowman.from = new Vector3(beginporition.x, beginporition.y, 0);
        tween_animation_snowman.to = new Vector3(endposition.x, endposition.y, 0);
        tween_animation_snowman.duration = move_time;
        tween_animation_snowman.ResetToBeginning();
        tween_animation_snowman.Play();
    }

    IEnumerator show_snow_Allroad(float delay, int tag)
    {
        yield return new WaitForSeconds(delay);
        int tag_fraction = 0;
        // After the sweep, each occupied cell gets a further per-row delay; the last argument
        // climbs by 10 per cell, top row first.
        for (int i = gm.boardHeight - 1; i >= 0; i--)
        {
            Board board_1 = gm.board[tag, i];
            if (board_1 != null && board_1.piece != null && board_1.piece.thisPiece != null)
            {
                tag_fraction++;
                gm.destroyInTime(board_1, move_time_snowman * (gm.boardHeight - 1 - i), tag_fraction * 10);
            }
        }
    }

    IEnumerator show_snow_road(Board _board, float delay)
    {
        yield return new WaitForSeconds(delay);

        // Integer Random.Range excludes its upper bound, so this yields 1 or 2.
        int pice_tag = Random.Range(1, 3);
        PieceDefinition piece_def = gm.pieceTypes[pice_tag];
        int slot_num = _board.piece.slotNum;
        // The cell is rebuilt as piece type 1 or 2 while keeping its current slot number.
        _board.reset(piece_def, slot_num);

        GameObject s_obj = Instantiate(snow_road) as GameObject;
        JMFUtils.autoScale(s_obj);
        TweenAlpha alpha_tween = s_obj.GetComponent<TweenAlpha>();
        alpha_tween.from = 1;
        alpha_tween.to = 0;
        // The trail fades over the whole sweep time, 0.3*(boardHeight-1) seconds.
        alpha_tween.duration = move_time_snowman * (gm.boardHeight - 1);
        alpha_tween.ResetToBeginning();
        alpha_tween.Play();
        s_obj.SetActive(true);

        // Parenting to the piece makes the trail follow it; z is then set to 5.
        s_obj.transform.parent = _board.piece.thisPiece.gameObject.transform;
        s_obj.transform.position = new Vector3(_board.position.x, _board.position.y, 5);

        int tag = 0;

        // Slot numbers 0 to 5 pick snow1 to snow6. Any other slot falls back to snow5; for
        // example, slotNum 6 gives snow5.
        switch (_board.piece.slotNum + 1)
        {
            case 1:
                tag = effect_tag_snow1;
                break;
            case 2:
                tag = effect_tag_snow2;
                break;
            case 3:
                tag = effect_tag_snow3;
                break;
            case 4:
                tag = effect_tag_snow4;
                break;
            case 5:
                tag = effect_tag_snow5;
                break;
            case 6:
                tag = effect_tag_snow6;
                break;
            default:
                tag = effect_tag_snow5;
                break;
        }

        createEffect(tag, _board.position);
    }



    //as 消除光波动画
    public void desteoryLucar()
    {
        // Public hide for the row-sweep object.
        animation_lucar.SetActive(false);
    }

    public void desteorySnowman()
    {
        // Public hide for the column-sweep object.
        animation_snowman.SetActive(false);
    }

    //as 新建道具底框
    public void CreatePropertyBootm(int current_tag)
    {
        //as 删除掉所有的数组，重新生成
        for (int i = 0; i < property_array.Count; i++)
        {
            // Frames from the previous aim are destroyed before the new set is built.
            Destroy(property_array[i]);
        }
        property_array.Clear();

        switch (current_tag)
        {
            // Tag 1 and any value outside 1 to 5 leave the list empty.
            case 1:
                break;
            case 2:
                GameObject property_di_position = Instantiate(property_di) as GameObject;
                property_array.Add(property_di_position);
                break;
            case 3:
                // Nine frames, one per cell of the 3x3 block; positioning hides those that fall
                // off the board.
                for (int i = 0; i < 9; i++)
                {
                    GameObject property_di_position_zhu = Instantiate(property_di) as GameObject;
                    property_array.Add(property_di_position_zhu);
                }
                break;
            case 4:
                for (int i = 0; i < gm.boardWidth; i++)
                {
                    // One frame per column, so ResetPropertyBootmPosition with tag 4 can index it
                    // by column.
                    GameObject property_di_position_heng = Instantiate(property_di1) as GameObject;
                    property_array.Add(property_di_position_heng);
                }
                break;
            case 5:
                for (int i = 0; i < gm.boardHeight; i++)
                {
                    // One frame per row, so tag 5 indexes it by row.
                    GameObject property_di_position_shu = Instantiate(property_di1) as GameObject;
                    property_array.Add(property_di_position_shu);
                }
                break;
        }
    }
    //as 道具底框确定位置
    public void ResetPropertyBootmPosition(int current_tag, int u, int v)
    {
        int tag = -1;
        switch (current_tag)
        {
            case 1:
                break;
            case 2:
                // Each frame goes on cell (u, v) if that cell has a default panel; otherwise the
                // frames keep their last state.
                for (int i = 0; i < property_array.Count; i++)
                {
                    Board position_board = gm.board[u, v];
                    if (position_board != null && position_board.panel != null && position_board.panel.defaultPanel != null)
                    {
                        property_array[i].SetActive(true);
                        property_array[i].transform.position = new Vector3(position_board.position.x, position_board.position.y, -80);
                    }
                }
                break;
            case 3:
                // Here tag counts placed frames, filling them in order over in-board cells that
                // have a default panel.
                tag = 0;
                for (int i = u - 1; i <= u + 1; i++)
                {
                    for (int j = v - 1; j <= v + 1; j++)
                    {
                        if (i >= 0 && j >= 0 && i < gm.boardWidth && j < gm.boardHeight)
                        {
                            Board position_board = gm.board[i, j];
                            if (position_board != null && position_board.panel != null && position_board.panel.defaultPanel != null)
                            {
                                property_array[tag].SetActive(true);
                                property_array[tag].transform.position = new Vector3(position_board.position.x, position_board.position.y, -80);
                                tag++;
                            }
                        }
                    }
                }
                // Leftover frames are hidden. At corner (0,0) with every panel present, frames 0
                // to 3 show and 4 to 8 hide.
                for (int i = 0; i < property_array.Count; i++)
                {
                    if (i >= tag)
                    {
                        property_array[i].SetActive(false);
                    }
                }
                break;
            case 4:
                int num_heng_second = 0;
                // A new row resets the sweep: it counts the row's pieces into num_heng and hides
                // every frame.
                if (ver_y != v)
                {
                    leiji_time = 0;
                    ver_y = v;
                    num_heng = 0;
                    // This stops every coroutine on this component, including
                    // CheckForDeletedParticles and any pending snow or delayed-hit coroutine.
                    StopAllCoroutines();
                    for (int i = 0; i < gm.boardWidth; i++)
                    {
                        Board target_board = gm.board[i, v];
                        if (target_board != null && target_board.piece != null && target_board.piece.thisPiece != null)
                        {
                            num_heng++;
                        }
                    }
                    for (int i = 0; i < property_array.Count; i++)
                    {
                        property_array[i].SetActive(false);
                    }
                }
                else
                {
                    // On the next call for the same row, frames are placed and shown one by one,
                    // 0.1 s apart, each fading over 0.5 s.
                    if (leiji_time == 0)
                    {
                        for (int i = 0; i < gm.boardWidth; i++)
                        {
                            Board position_board = gm.board[i, v];
                            if (position_board != null && position_board.panel != null && position_board.panel.defaultPanel != null)
                            {
                                // Frames are indexed by column, so the list must hold at least
                                // boardWidth frames, as built with tag 4.
                                property_array[i].SetActive(false);
                                property_array[i].transform.position = new Vector3(position_board.position.x, position_board.position.y, -80);
                                StartCoroutine(destroyInTimeRoutine(property_array[i], 0.1f * num_heng_second));
                                num_heng_second++;
                            }
                            else
                            {
                                property_array[i].SetActive(false);
                            }
                        }
                        // Adding deltaTime makes leiji_time non-zero, so later calls only
                        // accumulate until the cycle ends.
                        leiji_time = leiji_time + Time.deltaTime;
                    }
                    else
                    {
                        // The cycle lasts 0.5 + 0.1*num_heng seconds; with 9 pieces that is 1.4 s.
                        // leiji_time then returns to 0, so the next call restarts the sweep.
                        if (leiji_time > 0.5f + 0.1f * num_heng)
                        {
                            leiji_time = leiji_time + Time.deltaTime;
                            leiji_time = 0;
                        }
                        else
                        {
                            leiji_time = leiji_time + Time.deltaTime;
                        }

                    }
                }
                break;
            case 5:
                int num_shu_second = 0;
                // Column version of the row branch: height_x tracks the hovered column and num_shu
                // its piece count.
                if (height_x != u)
                {
                    leiji_time = 0;
                    height_x = u;
                    num_shu = 0;
                    StopAllCoroutines();
                    for (int i = gm.boardHeight - 1; i >= 0; i--)
                    {
                        Board target_board = gm.board[u, i];
                        if (target_board != null && target_board.piece != null && target_board.piece.thisPiece != null)
                        {
                            num_shu++;
                        }
                    }
                    for (int i = 0; i < property_array.Count; i++)
                    {
                        property_array[i].SetActive(false);
                    }
                }
                else
                {
                    if (leiji_time == 0)
                    {
                        // Walks from the top row down, so the stagger starts at the top.
                        for (int i = gm.boardHeight - 1; i >= 0; i--)
                        {
                            Board position_board = gm.board[u, i];
                            if (position_board != null && position_board.panel != null && position_board.panel.defaultPanel != null)
                            {
                                // Frames are indexed by row, matching the boardHeight frames built
                                // with tag 5.
                                property_array[i].SetActive(false);
                                property_array[i].transform.position = new Vector3(position_board.position.x, position_board.position.y, -80);
                                StartCoroutine(destroyInTimeRoutine(property_array[i], 0.1f * num_shu_second));
                                num_shu_second++;
                            }
                            else
                            {
                                property_array[i].SetActive(false);
                            }
                        }
                        leiji_time = leiji_time + Time.deltaTime;
                    }
                    else
                    {
                        // The cycle is 0.5 + 0.1*num_shu seconds before the sweep restarts.
                        if (leiji_time > 0.5f + 0.1f * num_shu)
                        {
                            leiji_time = leiji_time + Time.deltaTime;
                            leiji_time = 0;
                        }
                        else
                        {
                            leiji_time = leiji_time + Time.deltaTime;
                        }

                    }
                }
                break;
        }
    }

    public void HideAllproperty()
    {
        // With no frames built, coroutines are left running.
        if (property_array.Count == 0)
        {
            return;
        }
        else
        {
            // StopAllCoroutines also halts pending frame reveals and CheckForDeletedParticles.
            StopAllCoroutines();
            StopCoroutine("destroyInTimeRoutine");
            for (int i = 0; i < property_array.Count; i++)
            {
                property_array[i].SetActive(false);
            }
        }

    }

    //as 延时控制活动物体的透明度  改变活物体的大小  使物体消失
    IEnumerator destroyInTimeRoutine(GameObject obj, float delay)
    {
        // After the delay the frame is shown and fades from opaque to clear over 0.5 s; the object
        // stays active.
        yield return new WaitForSeconds(delay);
        obj.SetActive(true);
        TweenAlpha alpha_tween = obj.GetComponent<TweenAlpha>();
        alpha_tween.from = 1;
        alpha_tween.to = 0;
        alpha_tween.duration = 0.5f;
        alpha_tween.ResetToBeginning();
        alpha_tween.Play();
    }

    /* Render a particle system explosion wherever it has been requested. */
    public void createEffect(int effect_tag, Vector3 effect_pos)
    {
        GameObject expl;
        /* Instantiate the requested explosion effect. */
        if (gm.usingPoolManager)
        {
            // effect_tag indexes ParticleExamples, so it must be one of the effect_tag_* values, 0 to 7.
            expl = PoolManager.Pools["Particles"].Spawn(ParticleExamples[effect_tag].transform).gameObject;
        }
        else
        {
            // Without the pool, a plain copy of the prefab is made.
            expl = Instantiate(ParticleExamples[effect_tag]) as GameObject;
        }
        expl.SetActive(true);
        // Particle objects get a Lifespan component, which is why destroyed entries later appear
        // as null in onScreenParticles.
        ParticleSystem ps = expl.GetComponent<ParticleSystem>();
        // Make sure this is a Shuriken particle system
        if (ps != null)
        {
            // Use the Lifespan script for Shuriken particles:
            ps.gameObject.AddComponent<Lifespan>();
        }
        // Position at explosion location
        expl.transform.position = new Vector3(effect_pos.x, effect_pos.y, expl.transform.position.z);

        // Add spawned object to our list
        onScreenParticles.Add(expl);
    }

    /* A co-routine that checks for deleted particles in our onscreen effects list, and removes them. */
    IEnumerator CheckForDeletedParticles()
    {
        while (true)
        {
            // Pruning runs every 5 seconds.
            yield return new WaitForSeconds(5);
            for (int i = onScreenParticles.Count - 1; i >= 0; i--)
            {
                // Destroyed Unity objects compare equal to null, so their entries are removed;
                // walking backwards keeps indices valid.
                if (onScreenParticles[i] == null)
                    onScreenParticles.RemoveAt(i);
            }
        }
    }
}
