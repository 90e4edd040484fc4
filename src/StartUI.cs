/*
 * Plays the opening sequence as a frame-driven state machine in Update, with jieDuan as the stage
 * number from -2 to 6. Init must run first: it finds the objects, hides mianZe and jingGao, resets
 * both timers, hides the cursor and clears manager.isRealStart. Each stage fades the full-screen
 * black Image in or out with timer, waits a hold counted by showTimer, then resets both and moves
 * on; stage 1 plays the video instead. The last stage marks the real start, shows the cursor and
 * jumps to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class StartUI : BaseUI
{
    private RawImage videoImage;
    private VideoPlayer videoPlayer;
    private Image black;

    private GameObject mianZe;
    private GameObject jingGao;
    private GameObject tutu;


    /// <summary>
    /// Fade progress from 0 to 1; Update adds twice the frame time, so a full fade takes 0.5
    /// seconds.
    /// </summary>
    private float timer;
    /// <summary>
    /// Hold time counted after a fade finishes; the cap it is clamped to is also the value each
    /// stage waits for.
    /// </summary>
    private float showTimer;
    private bool isInit;
    private int jieDuan;//-2白色增大->图图淡入->图图淡出->开始视频->视频结束后显示其他画面->编号渐出->渐入->******>动画视频完成后开始实际游戏进程

    public StartUI(UIManager manager) : base(manager) { }
    public override void Init(params object[] args)
    {
        base.Init(args);

        manager.isRealStart = false;
        mianZe = GameObject.Find("MianZe");
        jingGao = GameObject.Find("JingGao");
        black = GameObject.Find("Black").GetComponent<Image>();
        videoImage = GameObject.Find("VideoImage").GetComponent<RawImage>();
        videoPlayer = videoImage.GetComponent<VideoPlayer>();

        tutu = GameObject.Find("tutu");
        isInit = true;

        mianZe.SetActive(false);
        jingGao.SetActive(false);
        timer = 0;
        showTimer = 0;
        jieDuan = -2;
        Cursor.visible = false;
    }

    public override void Update()
    {
        base.Update();

        if (!isInit)
        {
            return;
        }
        // Click or Escape acts only during video stage 1, taking the same exit as the video's end;
        // in every other stage input is ignored.
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Escape))
        {
            if (jieDuan == 1)
            {
                jingGao.SetActive(true);
                mianZe.SetActive(true);
                jieDuan = 2;
                timer = 0;
                videoPlayer.Pause();
            }
        }
        // Clamp makes timer land exactly on 1, which the equality checks in every stage rely on.
        timer = Mathf.Clamp(timer + Time.deltaTime * 2f, 0f, 1f);
        if (jieDuan == -2)
        {
            // Stage -2 clears the black cover over 0.5 seconds, holds 2 seconds, then activates
            // tutu and moves to -1.
            black.color = new Color(0, 0, 0, 1 - timer);
            if (timer == 1)
            {
                showTimer = Mathf.Clamp(showTimer + Time.deltaTime * 1f, 0f, 2f);
                if (showTimer == 2)
                {
                    tutu.SetActive(true);
                    jieDuan = -1;
                    timer = 0;
                    showTimer = 0;
                }
            }
        }
        else if (jieDuan == -1)
        {
            // Alpha is timer*5, so it reaches 1 at timer 0.2, after 0.1 seconds, while the stage
            // still waits for timer 1 and a further 1-second hold before hiding tutu.
            black.color = new Color(0, 0, 0, timer * 5);
            if (timer == 1)
            {
                showTimer = Mathf.Clamp(showTimer + Time.deltaTime * 1f, 0f, 1f);
                if (showTimer == 1)
                {
                    tutu.SetActive(false);
                    timer = 0;
                    jieDuan = 0;
                    showTimer = 0;
                }
            }
        }
        else if (jieDuan == 0)
        {

            black.color = new Color(0, 0, 0, 1 - timer);
            if (timer == 1)
            {
                // This hold counts at double speed, so it lasts 0.5 seconds before the video stage
                // starts.
                showTimer = Mathf.Clamp(showTimer + Time.deltaTime * 2f, 0f, 1f);
                if (showTimer == 1)
                {
                    jieDuan = 1;
                    timer = 0;
                    showTimer = 0;
                }
            }
        }
        else if (jieDuan == 1)
        {

            // Play is called every frame in this stage. The image is shown only once a frame has
            // been decoded, and the stage ends when the frame index reaches the last frame.
            videoPlayer.Play();
            if (videoPlayer.frame > 0)
            {
                videoImage.color = new Color(1, 1, 1, 1);
                if (videoPlayer.frame >= (long)videoPlayer.frameCount - 1)
                {
                    jingGao.SetActive(true);
                    mianZe.SetActive(true);
                    jieDuan = 2;
                    timer = 0;
                    videoPlayer.Pause();
                }
                else
                {
                    // Until the last frame, the RawImage is pointed at the player's current
                    // texture each frame.
                    videoImage.texture = videoPlayer.texture;
                }
            }
        }
        else if (jieDuan == 2)
        {
            // With mianZe and jingGao now active, the cover reaches alpha 1 within 0.1 seconds;
            // after the full fade and a 3-second hold the video object is deactivated.
            black.color = new Color(0, 0, 0, timer * 5);
            if (timer == 1)
            {
                showTimer = Mathf.Clamp(showTimer + Time.deltaTime * 1f, 0f, 3f);
                if (showTimer == 3)
                {
                    videoPlayer.gameObject.SetActive(false);
                    timer = 0;
                    jieDuan = 3;
                    showTimer = 0;
                }
            }
        }
        else if (jieDuan == 3)
        {

            // Stage 3 fades the cover out over 0.5 seconds and holds 3 seconds; stage 4 then fades
            // it back in, holds 1 second and hides jingGao, leaving mianZe active.
            black.color = new Color(0, 0, 0, 1 - timer);
            if (timer == 1)
            {
                showTimer = Mathf.Clamp(showTimer + Time.deltaTime * 1f, 0f, 3f);
                if (showTimer == 3)
                {
                    jieDuan = 4;
                    timer = 0;
                    showTimer = 0;
                }
            }
        }
        else if (jieDuan == 4)
        {
            black.color = new Color(0, 0, 0, timer);
            if (timer == 1)
            {
                showTimer = Mathf.Clamp(showTimer + Time.deltaTime * 1f, 0f, 1f);
                if (showTimer == 1)
                {
                    jingGao.SetActive(false);
                    timer = 0;
                    jieDuan = 5;
                    showTimer = 0;
                }
            }
        }
        else if (jieDuan == 5)
        {
            black.color = new Color(0, 0, 0, 1 - timer);
            // The loading screen is turned on in every frame of stage 5, with no sprite and 1 as
            // the last argument.
            manager.SetLoadActive(true, null, 1f);
            if (timer == 1)
            {
                showTimer = Mathf.Clamp(showTimer + Time.deltaTime * 1f, 0f, 3f);
                if (showTimer == 3)
                {
                    jieDuan = 6;
                    timer = 0;
                    showTimer = 0;
                }
            }
        }
        else if (jieDuan == 6)
        {
            // Stage 6 never changes jieDuan, so once timer reaches 1 these three calls run again
            // on every later Update.
            black.color = new Color(0, 0, 0, timer);
            if (timer == 1)
            {
                manager.isRealStart = true;
                Cursor.visible = true;
                manager.JumpToMain();
            }
        }
    }
}
