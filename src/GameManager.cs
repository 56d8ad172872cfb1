/*
 * Runs the tunnel game. It holds the player options, the speed that drives Time.timeScale, the
 * generator that picks the tube's bend directions, and the best-score table. Each option setter
 * raises its event, applies the value to the tube, the ball or the speed, and stores it in
 * PlayerPrefs; Start loads them this way before building the tube and easing speed up from zero.
 * Update moves the scene and steps tube, ball and camera while the game runs, and Next hands out
 * one direction per call while tracking Angle. Switching SceneMode ends a run: it records the best
 * score, resets the generator and score, rebuilds the tube and re-seats the ball.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class GameManager : Singleton<GameManager>
{
	public Settings settings; // Настройки игры.

	#region Процессы
	[SerializeField]
	private Transform scene; // 3д сцена.
	[SerializeField]
	private Tube tube; // Ссылка на движок туннеля.
	[SerializeField]
	private Ball ball; // Ссылка на движок шарика.
	[SerializeField]
	private CameraController camera; // Ссылка на движок камеры.
	[Header("Effects")]
	[SerializeField]
	private ParticleSystem pointsEffect; // Эффект роста очков.
	[SerializeField]
	private ParticleSystem linesEffect; // Эффект от линий.
	#endregion
	#region Настройки
	public event Action<InputMode> onModeChange;
	private InputMode mode;
	public InputMode InputMode
	{
		get => mode;
		set
		{
			mode = value;
			onModeChange?.Invoke(mode);
			// Stored as its byte value; Start reads it back with a default of 0, so a fresh
			// install gets the enum's zero value.
			PlayerPrefs.SetInt("InputMode", (byte)value);
		}
	}
	public event Action<Difficulty> onDifficultyChange;
	private Difficulty difficulty;
	public Difficulty CurrentDifficulty
	{
		get => difficulty;
		set
		{
			difficulty = value;
			onDifficultyChange?.Invoke(difficulty);
			PlayerPrefs.SetInt("CurrentDifficulty", (byte)value);

			// The current speed and sMod both come from velocityModifier, indexed by the
			// difficulty's byte value, so that array needs an entry for each Difficulty.
			Speed = sMod = settings.velocityModifier[(byte)difficulty];
		}
	}
	public event Action<SkinType> onSkinChange;
	private SkinType skinType;
	public SkinType CurrentSkin
	{
		get => skinType;
		set
		{
			skinType = value;
			onSkinChange?.Invoke(skinType);
			// Skins are indexed by the skin's byte value, so settings.skins needs an entry for
			// each SkinType.
			tube.SetSkin(settings.skins[(byte)skinType]);
			PlayerPrefs.SetInt("CurrentSkin", (byte)value);
		}
	}
	public event Action<ColorType> onBallChange;
	private ColorType ballColor;
	public ColorType BallColor
	{
		get => ballColor;
		set
		{
			ballColor = value;
			onBallChange?.Invoke(ballColor);

			switch (ballColor)
			{
				// ORANGE and any value without its own case share the same custom orange, so an
				// out-of-range stored value still yields a colour.
				case ColorType.ORANGE:
				default:
					ball.SetColor(new Color(1f, 0.33f, 0.05f));
					break;
				case ColorType.GREEN:
					ball.SetColor(Color.green);
					break;
				case ColorType.YELLOW:
					ball.SetColor(Color.yellow);
					break;
				case ColorType.PURPLE:
					ball.SetColor(Color.magenta);
					break;
				case ColorType.WHITE:
					ball.SetColor(Color.white);
					break;
			}
			PlayerPrefs.SetInt("BallColor", (byte)value);
		}
	}
	public event Action<ColorType> onRoadChange;
	private ColorType roadColor;
	public ColorType RoadColor
	{
		get => roadColor;
		set
		{
			roadColor = value;
			onRoadChange?.Invoke(roadColor);

			switch (roadColor)
			{
				// Same mapping as BallColor, applied to the road instead of the ball.
				case ColorType.ORANGE:
				default:
					tube.SetRoadColor(new Color(1f, 0.33f, 0.05f));
					break;
				case ColorType.GREEN:
					tube.SetRoadColor(Color.green);
					break;
				case ColorType.YELLOW:
					tube.SetRoadColor(Color.yellow);
					break;
				case ColorType.PURPLE:
					tube.SetRoadColor(Color.magenta);
					break;
				case ColorType.WHITE:
					tube.SetRoadColor(Color.white);
					break;
			}
			PlayerPrefs.SetInt("RoadColor", (byte)value);
		}
	}
	public event Action<SceneMode> onSceneModeChange;
	private SceneMode sceneMode;
	public SceneMode SceneMode
	{
		get => sceneMode;
		set
		{
			sceneMode = value;
			// Every switch, into or out of GAME, starts from a straight tube, because Angle, the
			// tutorial direction and the random run length are all cleared before the rebuild.
			Angle = 0;
			isRight = false;
			sequence = 0;
			// UpdateBestScore reads score, so it has to run before Score is reset, or the finished
			// run would never be recorded.
			UpdateBestScore();
			Score = 0;
			if (sceneMode == SceneMode.GAME)
			{
				// With n at 0, the first call to Next already picks a random direction.
				n = 0;
				// Killing the tween without completing it stops a pending resume ramp from
				// overwriting the fresh starting speed set next; its OnComplete is skipped, so the
				// after-pause flag is cleared here.
				speedTweener?.Kill(false);
				isAfterPause = false;
				// Each run starts at the difficulty's base speed rather than the speed the last
				// run reached, and Update accelerates it from there.
				Speed = sMod;
                ball.SetTrail(true);
                // The effects of the last run stop; Score starts them again at 500 and 1500.
                linesEffect.Stop();
                pointsEffect.Stop();
            }
			else
			{
				// Outside GAME, Next returns NONE for its first 50 calls, which gives a straight
				// stretch. TUTORIAL instead uses n as the counter for its swing, starting from 50.
				n = 50;
                // Outside GAME, the trail is shown only in TOUCH mode.
                ball.SetTrail(InputMode == InputMode.TOUCH);
                linesEffect.Stop();
                linesEffect.Clear();
                pointsEffect.Stop();
                pointsEffect.Clear();
            }
			// The tube is rebuilt first, so parts[6] is read from the tube as it stands after the
			// rebuild.
			tube.BuildTube();
			ball.Init(tube.parts[6]);
            ball.ResetTrail();
            // Listeners hear of the new mode only after tube and ball are reset. The camera is
            // stepped here because Update returns early while paused or not started, and so would
            // not step it.
            onSceneModeChange?.Invoke(value);
			camera.Step();
		}
	}
	public event Action<bool> onPauseChange;
	private bool isPaused;
	public bool IsPaused
	{
		get => isPaused;
		set
		{
			// Setting the same value twice returns early. The event therefore fires once per real
			// change, and a second pause cannot overwrite prevSpeed with 0.
			if (isPaused == value)
				return;

			isPaused = value;
			onPauseChange?.Invoke(isPaused);

			if(isPaused)
			{
				// While a resume ramp is still running, Speed holds a partial value, so prevSpeed
				// keeps the speed from before the first pause. For example, pause at 1.5, resume,
				// then pause again at 0.7: the next resume still ramps to 1.5.
				if (!isAfterPause)
					prevSpeed = Speed;
				Speed = 0;
				isAfterPause = true;
				// The ramp is killed without completing, so its OnComplete never runs and
				// isAfterPause stays true through the pause.
				speedTweener?.Kill(false);
			}
			else
			{
				// Time.timeScale is 0 at this point, so the ramp uses SetUpdate(true) to run on
				// unscaled time. isAfterPause is cleared only when the ramp reaches prevSpeed, and
				// until then Update adds no acceleration.
				speedTweener = DOTween.To(() => Speed, (s) => Speed = s, prevSpeed, settings.pauseBufTime).SetEase(Ease.Linear).SetUpdate(true).OnComplete(() =>
				{
					isAfterPause = false;
				});
			}
		}
	}
	public event Action<int> onScoreChange;
	private int score;
	public int Score
	{
		get => score;
		set
		{
			score = value;
			onScoreChange?.Invoke(score);
			// Score only ever switches the effects on; they are stopped in SceneMode at every scene
			// switch.
			if (score >= 500)
				pointsEffect.Play();
			if (score >= 1500)
				linesEffect.Play();
		}
	}
    /// <summary>
    /// Angle grows or shrinks by angleStep for each bend that Next hands out and is reset to 0 on
    /// every SceneMode switch.
    /// </summary>
    public float Angle { get; private set; }
    /// <summary>
    /// Read from the ball's parent: its local z rotation here and its world z position below.
    /// </summary>
    public float BallAngle => ball.transform.parent.localEulerAngles.z;
	public float BallZ => ball.transform.parent.position.z;
	#endregion
	#region Управление геймплеем
	/// <summary>
	/// The single running speed ramp; each path kills it before starting another ramp or forcing a
	/// speed.
	/// </summary>
	private Tweener speedTweener;
	/// <summary>
	/// Stays true from a pause until the resume ramp completes. It blocks acceleration in Update
	/// and keeps prevSpeed from being overwritten by a partial ramp value.
	/// </summary>
	private bool isAfterPause;
	/// <summary>
	/// The speed before the first pause of a pause-resume chain, which is the target of the resume
	/// ramp.
	/// </summary>
	private float prevSpeed;
	private float speed;
	public float Speed
	{
		get => speed;
		private set
		{
			speed = value;
			// Speed is the global time scale, so it scales everything driven by scaled time,
			// including the scene movement in Update; a value of 0 freezes it.
			Time.timeScale = speed;
		}
	}
	private bool isGameStarted;
	public bool IsGameStarted
	{
		get => isGameStarted;
		set
		{
			isGameStarted = value;
			// Setting the flag always stops the world; starting then eases speed from 0 up to the
			// difficulty speed over pauseBufTime, ending a resume ramp that is still running.
			Speed = 0;
			if (isGameStarted)
			{
				speedTweener?.Kill(false);
				isAfterPause = false;
				// Eases from 0 to sMod on unscaled time, because timeScale has just been set to 0.
				speedTweener = DOTween.To(() => Speed, (s) => Speed = s, sMod, settings.pauseBufTime).SetEase(Ease.Linear).SetUpdate(true);
			}
		}
	}
	public event Action<bool> onLosed;
	private bool isLosed;

	public bool IsLosed
	{
		get => isLosed;
		set
		{
			isLosed = value;
			onLosed?.Invoke(value);
		}
	}
	/// <summary>
	/// Base speed for the current difficulty, taken from velocityModifier; each run and the start
	/// ramp begin from it.
	/// </summary>
	private float sMod;
	private bool isRight; // Направление обучения.
	private int n; // Смещение индекса для комнаты обучения.
	private int sequence; // Блокировка для случайного генератора.
    private Dirrection currentDirrection; // Прошлое направление.
    private Dirrection prevDirrection; // Прошлое направление.
    /// <summary>
    /// Best score per input mode and difficulty. It starts at all zeros and is raised by
    /// SetProgress and MergeProgress.
    /// </summary>
    private CloudData data = new CloudData(); // Прогресс игрока.
    #endregion

    private void Awake()
    {
        ball.Init(tube.parts[6]); // Устанавливаем шарик в первый слот.
        // Загружаем прогрес с Google Play.
        GooglePlayServicesController.Instance.onClodJSONLoaded += MergeProgress;
        // Both the cloud and the local result feed the same merge. They are subscribed before
        // LoadProgress, so a result raised during LoadCloud itself still reaches MergeProgress.
        GooglePlayServicesController.Instance.onLocalJSONLoaded += MergeProgress;
        LoadProgress();
    }

    private void Start()
    {
        // Each setter here applies its value and rewrites PlayerPrefs. CurrentDifficulty must be
        // set before IsGameStarted, because the start ramp eases toward the sMod that it sets.
        RoadColor = (ColorType)PlayerPrefs.GetInt("RoadColor", 0); // Загружаем тему трубы.
        BallColor = (ColorType)PlayerPrefs.GetInt("BallColor", 0); // Загружаем цвет шарика.
        CurrentSkin = (SkinType)PlayerPrefs.GetInt("CurrentSkin", 0); // Загружаем тему кубиков.
        CurrentDifficulty = (Difficulty)PlayerPrefs.GetInt("CurrentDifficulty", 0); // Загружаем текущий уровень сложности.
        InputMode = (InputMode)PlayerPrefs.GetInt("InputMode", 0); // Загружаем режим управления.

        tube.BuildTube(); // Строим туннель.

        // This setter leaves Speed at 0, and it then ramps up over pauseBufTime.
        IsGameStarted = true; // Запускаем игру.
    }

    private void Update()
    {
        if (isPaused || !isGameStarted) // Если игра заморожена.
            return; // Выходим из метода.

        // Time.deltaTime is already scaled by Speed through timeScale, so the world advances
        // gameSpeed × Speed units per real second; for example, gameSpeed 10 at Speed 1.5 gives
        // 15.
        scene.localPosition += new Vector3(0, 0, Time.deltaTime * settings.gameSpeed); // Двигаем весь мир на шаг.
        tube.Step(); // Обновляем состояние трубы.
        ball.Step(); // Обновляем состояние шарика.
        camera.Step(); // Обновляем состояние камеры.

        // Acceleration uses unscaled time so that its rate does not grow with Speed itself. For
        // example, Speed 1.2, acseleration 0.05 and a 0.02 s frame give 1.201, which is then
        // clamped to minSpeed and maxSpeed.
        if (!isAfterPause && sceneMode == SceneMode.GAME)
            Speed = Mathf.Clamp(Speed + (settings.acseleration * Time.unscaledDeltaTime), settings.minSpeed, settings.maxSpeed);
    }

	/// <summary>
	/// Возвращает направление следующего элемента на трубе.
	/// </summary>
	/// <returns>Направление.</returns>
	public Dirrection Next()
	{
		// dir starts as the current direction, so the rerolls below start from it.
		Dirrection dir = currentDirrection; // Получаем направление.

		if (SceneMode == SceneMode.TUTORIAL) // Если комната обучения.
		{
			// The tutorial swings in a fixed pattern. n starts at 50 and drops by one per call
			// while Angle falls, until n reaches -10. It then climbs while Angle rises until n
			// reaches 11, and keeps bouncing between those bounds.
			if (isRight) // Если указано на правый изгиб.
			{
				Angle += settings.angleStep; // Добавляем шаг к текущему углу.
				n++;
			}
			else // В другом случае.
			{
				Angle -= settings.angleStep; // Отнимаем шаг от текущего угла.
				n--;
			}

			if (n < 0)
				dir = Dirrection.LEFT;
			else if (n > 0)
				dir = Dirrection.RIGHT;

			if (n > 10)
				isRight = false;
			else if (n < -9)
				isRight = true;
		}
        else
        {
            // The post-decrement gives NONE for exactly n calls after a reset: 50 outside GAME and
            // none in GAME. Angle does not change on those calls.
            if (n-- > 0)
                return Dirrection.NONE;

            // A new direction is chosen only once the previous run is used up.
            if (sequence == 0)
            {
                // On NIGHTMARE the direction always changes. Otherwise a reroll happens only when
                // the last two runs shared a direction, and then to any other value; if they
                // differed, the loop does not run and the current direction repeats. An int
                // Random.Range(0, 4) yields 0 to 3.
                if (CurrentDifficulty == Difficulty.NIGHTMARE)
                    while (dir == currentDirrection)
                        dir = (Dirrection)UnityEngine.Random.Range(0, 4); // Случайное направление.
                else
                    while (dir == currentDirrection && dir == prevDirrection)
                        dir = (Dirrection)UnityEngine.Random.Range(0, 4); // Случайное направление.

                // Run length in calls. An int Random.Range excludes its upper bound, so a minimum
                // of 2, a maximum of 5 and a sequenceStep of 3 give 6, 9 or 12. Both arrays are
                // indexed by the difficulty's int value.
                sequence = UnityEngine.Random.Range(settings.minRotateSequence[(int)CurrentDifficulty], settings.maxRotateSequence[(int)CurrentDifficulty]) * settings.sequenceStep; // Случайное смещение блокировки.
                // Keeps the direction from before this run for the repeat check on the next
                // choice.
                prevDirrection = currentDirrection;
                currentDirrection = dir;
            }
            // Counting down here makes the chosen direction last exactly sequence calls, including
            // this one; when it reaches 0, the next call picks again.
            sequence--; // Смещаем стек блокировки.
            // Меняем угол в зависимости от полученного направления.
            if (currentDirrection == Dirrection.LEFT)
                Angle -= settings.angleStep;
            if (currentDirrection == Dirrection.RIGHT)
                Angle += settings.angleStep;
        }
        return currentDirrection;
	}

	/// <summary>
	/// Обновляет лучший резульат.
	/// </summary>
	void UpdateBestScore()
	{
		// Runs only raise a stored best and never lower it; a score equal to the best sends
		// nothing.
		int prevbest = GetProgress(InputMode, CurrentDifficulty);
		if (prevbest < score) // Если резулт больше, чем предыдущий.
        {
            // Устанавливаем лучший резульата.
            SetProgress(InputMode, CurrentDifficulty, score);
            // Отправляем очки в таблицу лидеров Google.
            string leaderboard = String.Empty;
            // The leaderboard name comes from mode and difficulty, with TOUCH and EASY as the
            // fallback for unlisted values.
            switch (InputMode)
			{
				case InputMode.TOUCH:
				default:
					switch (difficulty)
					{
						case Difficulty.EASY:
						default:
							leaderboard = "LEADERBOARD_TOUCH_EASY_ID";
							break;
						case Difficulty.NORMAL:
							leaderboard = "LEADERBOARD_TOUCH_NORMAL_ID";
							break;
						case Difficulty.HARD:
							leaderboard = "LEADERBOARD_TOUCH_HARD_ID";
							break;
						case Difficulty.NIGHTMARE:
							leaderboard = "LEADERBOARD_TOUCH_NIGHTMARE_ID";
							break;
					}
					break;
				case InputMode.GYRO:
					switch (difficulty)
					{
						case Difficulty.EASY:
						default:
							leaderboard = "LEADERBOARD_GYRO_EASY_ID";
							break;
						case Difficulty.NORMAL:
							leaderboard = "LEADERBOARD_GYRO_NORMAL_ID";
							break;
						case Difficulty.HARD:
							leaderboard = "LEADERBOARD_GYRO_HARD_ID";
							break;
						case Difficulty.NIGHTMARE:
							leaderboard = "LEADERBOARD_GYRO_NIGHTMARE_ID";
							break;
					}
					break;
			}
			GooglePlayServicesController.Instance.UpdateLeaderboard(score, leaderboard);

			// Every threshold at or below the new best is sent with 100, not just the highest one;
			// for example, 2600 in TOUCH sends 500, 1000 and 2500.
			switch (InputMode)
			{
				case InputMode.TOUCH:
				default:
					if(score >= 500)
						GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_TOUCH_500_ID", 100);
					if(score >= 1000)
						GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_TOUCH_1000_ID", 100);
					if(score >= 2500)
						GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_TOUCH_2500_ID", 100);
					if(score >= 5000)
						GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_TOUCH_5000_ID", 100);
					if(score >= 10000)
						GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_TOUCH_10000_ID", 100);
				break;
				case InputMode.GYRO:
					if(score >= 500)
						GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_GYRO_500_ID", 100);
					if(score >= 1000)
						GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_GYRO_1000_ID", 100);
					if(score >= 2500)
						GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_GYRO_2500_ID", 100);
					if(score >= 5000)
						GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_GYRO_5000_ID", 100);
					if(score >= 10000)
						GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_GYRO_10000_ID", 100);
				break;
			}
        }
	}

    /// <summary>
    /// Возвращает лучший резульат для режима управления и сложности.
    /// </summary>
    /// <returns>best score</returns>
    public int GetProgress(InputMode mode, Difficulty difficulty)
    {
        return data[mode, difficulty];
    }

    /// <summary>
    /// Устанавливает лучший результат для режима управления и сложности.
    /// </summary>
    /// <param name="value">score</param>
    public void SetProgress(InputMode mode, Difficulty difficulty, int value)
    {
        // Each write is saved at once, so the table is written out on every new best.
        data[mode, difficulty] = value;
        SaveProgress(); // Сохраняем.
    }

    /// <summary>
    /// Сохраняет прогресс.
    /// </summary>
    public void SaveProgress()
    {
        // The whole table is sent as the JSON from CloudData.ToString, which is the format
        // MergeProgress parses back.
        GooglePlayServicesController.Instance.SaveData(data.ToString());
    }

    /// <summary>
    /// Загружает прогресс игрока с сервера Google.
    /// </summary>
    public void LoadProgress()
    {
        // Results come back through the two events subscribed in Awake, not as a return value from
        // this call.
        GooglePlayServicesController.Instance.LoadCloud(); // Вызываем загрузку прогресса.
    }

    /// <summary>
    /// Объединяет локальные и облачные данные.
    /// </summary>
    /// <param name="json">Облачк данные.</param>
    private void MergeProgress(string json)
    {
        // Загружаем JSON объект.
        CloudData cdata = CloudData.FromJson(json);
        if (cdata == null) // Проверяем на валидность.
            return; // Выходим из метода.
        // Kept to tell whether the merge changes anything; a malformed table writes nothing.
        string previous = data.ToString();

        // The merge keeps the larger score per cell, so neither source can lower a best. For
        // example, local normalTouch 800 and cloud 1200 give 1200, and a field missing from the
        // JSON reads 0 and leaves the local value in place.
        foreach (InputMode mode in Enum.GetValues(typeof(InputMode)))
        {
            // The highest merged score across all difficulties of this mode, used for the
            // achievement thresholds below.
            int maximum = 0;
            foreach (Difficulty difficulty in Enum.GetValues(typeof(Difficulty)))
            {
                data[mode, difficulty] = Mathf.Max(cdata[mode, difficulty], data[mode, difficulty]);
                string leaderboard = String.Empty;
                switch (mode)
                {
                    case InputMode.TOUCH:
                    default:
                        switch (difficulty)
                        {
                            case Difficulty.EASY:
                            default:
                                leaderboard = "LEADERBOARD_TOUCH_EASY_ID";
                                break;
                            case Difficulty.NORMAL:
                                leaderboard = "LEADERBOARD_TOUCH_NORMAL_ID";
                                break;
                            case Difficulty.HARD:
                                leaderboard = "LEADERBOARD_TOUCH_HARD_ID";
                                break;
                            case Difficulty.NIGHTMARE:
                                leaderboard = "LEADERBOARD_TOUCH_NIGHTMARE_ID";
                                break;
                        }
                        break;
                    case InputMode.GYRO:
                        switch (difficulty)
                        {
                            case Difficulty.EASY:
                            default:
                                leaderboard = "LEADERBOARD_GYRO_EASY_ID";
                                break;
                            case Difficulty.NORMAL:
                                leaderboard = "LEADERBOARD_GYRO_NORMAL_ID";
                                break;
                            case Difficulty.HARD:
                                leaderboard = "LEADERBOARD_GYRO_HARD_ID";
                                break;
                            case Difficulty.NIGHTMARE:
                                leaderboard = "LEADERBOARD_GYRO_NIGHTMARE_ID";
                                break;
                        }
                        break;
                }
                // Each cell is pushed to its leaderboard, including unchanged cells and zeros.
                GooglePlayServicesController.Instance.UpdateLeaderboard(data[mode, difficulty], leaderboard);
                maximum = Mathf.Max(maximum, data[mode, difficulty]);
            }
            switch (mode)
            {
                case InputMode.TOUCH:
                default:
                    // Thresholds use the best score from any difficulty, the same rule
                    // UpdateBestScore applies per run.
                    if (maximum >= 500)
                        GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_TOUCH_500_ID", 100);
                    if (maximum >= 1000)
                        GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_TOUCH_1000_ID", 100);
                    if (maximum >= 2500)
                        GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_TOUCH_2500_ID", 100);
                    if (maximum >= 5000)
                        GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_TOUCH_5000_ID", 100);
                    if (maximum >= 10000)
                        GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_TOUCH_10000_ID", 100);
                    break;
                case InputMode.GYRO:
                    if (maximum >= 500)
                        GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_GYRO_500_ID", 100);
                    if (maximum >= 1000)
                        GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_GYRO_1000_ID", 100);
                    if (maximum >= 2500)
                        GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_GYRO_2500_ID", 100);
                    if (maximum >= 5000)
                        GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_GYRO_5000_ID", 100);
                    if (maximum >= 10000)
                        GooglePlayServicesController.Instance.UpdateAchievement("ACHIEVEMENT_GYRO_10000_ID", 100);
                    break;
            }
        }
        // The merged table is written out as SetProgress does, so the next start still has it.
        if (data.ToString() != previous)
            SaveProgress(); // Сохраняем.
    }
    /// <summary>
    /// The public int fields are what JsonUtility writes and reads by name.
    /// </summary>
    [Serializable]
    public class CloudData
    {
        public int easyTouch;
        public int normalTouch;
        public int hardTouch;
        public int nightmareTouch;
        public int easyGyro;
        public int normalGyro;
        public int hardGyro;
        public int nightmareGyro;

        /// <summary>
        /// Maps a mode and difficulty to one field. Any unlisted mode counts as TOUCH and any
        /// unlisted difficulty as EASY, in both getter and setter, so reads and writes land on the
        /// same field.
        /// </summary>
        public int this[InputMode inputMode, Difficulty difficulty]
        {
            get
            {
                switch (inputMode)
                {
                    case InputMode.GYRO:
                        switch (difficulty)
                        {
                            case Difficulty.EASY:
                            default:
                                return easyGyro;
                            case Difficulty.NORMAL:
                                return normalGyro;
                            case Difficulty.HARD:
                                return hardGyro;
                            case Difficulty.NIGHTMARE:
                                return nightmareGyro;
                        }
                    case InputMode.TOUCH:
                    default:
                        switch (difficulty)
                        {
                            case Difficulty.EASY:
                            default:
                                return easyTouch;
                            case Difficulty.NORMAL:
                                return normalTouch;
                            case Difficulty.HARD:
                                return hardTouch;
                            case Difficulty.NIGHTMARE:
                                return nightmareTouch;
                        }
                }
            }
            set
            {
                switch (inputMode)
                {
                    case InputMode.TOUCH:
                    default:
                        switch (difficulty)
                        {
                            case Difficulty.EASY:
                            default:
                                easyTouch = value;
                                break;
                            case Difficulty.NORMAL:
                                normalTouch = value;
                                break;
                            case Difficulty.HARD:
                                hardTouch = value;
                                break;
                            case Difficulty.NIGHTMARE:
                                nightmareTouch = value;
                                break;
                        }
                        break;
                    case InputMode.GYRO:
                        switch (difficulty)
                        {
                            case Difficulty.EASY:
                            default:
                                easyGyro = value;
                                break;
                            case Difficulty.NORMAL:
                                normalGyro = value;
                                break;
                            case Difficulty.HARD:
                                hardGyro = value;
                                break;
                            case Difficulty.NIGHTMARE:
                                nightmareGyro = value;
                                break;
                        }
                        break;
                }
            }
        }

        public override string ToString() => JsonUtility.ToJson(this);

        /// <summary>
        /// Malformed JSON yields an empty table instead of an exception. With every score at 0, the
        /// Max merge leaves the local scores unchanged.
        /// </summary>
        public static CloudData FromJson(string json)
        {
            try
            {
                return JsonUtility.FromJson<CloudData>(json);
            }
            catch
            {
                return new CloudData();
            }
        }
	}
}
