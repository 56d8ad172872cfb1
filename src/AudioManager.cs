using System.Collections.Generic;
using UnityEngine;

public class AudioManager : Singleton<AudioManager>
{
    private Dictionary<string, AudioClip> sounds; // Звуки.
    private AudioSource[] sound; // Источник звука для режима аркады.
    private AudioSource music; // Источник музыки.
    private Transform mainCamera; // Ссылка на камеру.
    public System.Action<bool> onMuteChange;

    public float MusicVolume
    {
        get => musicVolume;
        set
        {
            musicVolume = value;
            music.volume = value;
            PlayerPrefs.SetFloat(nameof(MusicVolume), value);
        }
    }
    public float SoundVolume
    {
        get => soundVolume;
        set
        {
            soundVolume = value;
            PlayerPrefs.SetFloat(nameof(SoundVolume), value);
        }
    }
    public bool IsMute
    {
        get => isMute;
        set
        {
            isMute = value;
            music.mute = isMute;
            PlayerPrefs.SetInt(nameof(IsMute), value ? 1 : 0);
            // Listeners are notified on every assignment, including the first one from Load.
            onMuteChange?.Invoke(isMute);
        }
    }

    private int i; // Смещение индекса источников звука.
    private bool isLoaded; // Закончил ли загружаться менеджер?
    private float musicVolume; // Громкость музыки.
    private float soundVolume; // Громкость звуков.
    private bool isMute; // Выключен ли звук?

    private void Awake()
    {
        // Every clip under Resources/Sounds is keyed by its file name; two clips with the same
        // name make Add throw.
        AudioClip[] temp = Resources.LoadAll<AudioClip>("Sounds"); // Загружаем все аудио файлы из папки.
        sounds = new Dictionary<string, AudioClip>(); // Создаем словарь.
        for (int i = 0; i < temp.Length; i++) // Перебираем все файлы.
            sounds.Add(temp[i].name, temp[i]); // Добавляем его в словарь, ключом выступает имя файла.

        music = gameObject.AddComponent<AudioSource>(); // Добавляем источник для музыke.
        music.loop = true; // Задаем зацикленность плеера.
        sound = new AudioSource[4]; // Источники звуков для PlaySound(pitch, name).
        for (int j = 0; j < sound.Length; j++)
            sound[j] = gameObject.AddComponent<AudioSource>();

        // Requires a camera tagged MainCamera when this Awake runs; sounds are played at its
        // position so they are heard at full level.
        mainCamera = Camera.main.transform; // Запоминаем камеру.

        // Loading runs through the property setters, so the music source must exist first; the
        // setters also write the values back.
        Load(); // Загрузка настроек звука.

        // Play methods return early until this flag is set.
        isLoaded = true; // Заряжен.

        PlayBackgroundMusic("Background"); // Проигрывает музыкальный трек.
    }

	/// <summary>
	/// Проигрывает звук.
	/// </summary>
	/// <param name="name">Имя звука.</param>
	public void PlaySound(string name)
    {
        // Mute is checked here because one-shot clips do not go through the music source that
        // IsMute mutes.
        if (!isLoaded || isMute) // Если не заряжен или включен бесзвучный режим.
            return; // Выходим из метода.

        if (sounds.ContainsKey(name)) // Если такой звук есть в списке.
            AudioSource.PlayClipAtPoint(sounds[name], mainCamera.position, SoundVolume); // Проигрываем звук.
        else
            Debug.Log($"Sound {name} is missing!"); // Если нет, выставляем сообщение об отсутствии звука.
    }

	public void PlaySound(float pitch, string name = "Accept")
    {
        if (!isLoaded || isMute) // Если не заряжен или включен бесзвучный режим.
            return; // Выходим из метода.

        // An empty name replays whatever clip is already on that source with the new pitch; an
        // unknown name throws.
        if (name != string.Empty)
            sound[i].clip = sounds[name];

        sound[i].pitch = pitch; // Изменяем тон проигрывания звука.
        sound[i].volume = SoundVolume; // Задаем громкость.
        sound[i].Play(); // Воспроизводим. 
        // Sources are used round-robin so rapid calls overlap instead of cutting each other off.
        if ((++i) >= sound.Length) // Увеличиваем смещаение.
            i = 0; // Обнуляем.
    }

    /// <summary>
    /// Проигрывает фоновую музыку.
    /// </summary>
    /// <param name="name">Имя музыки.</param>
    public void PlayBackgroundMusic(string name)
    {
        if (!isLoaded) // Если не зардужен.
            return; // Выходим из метода.

        if (sounds.ContainsKey(name)) // Если в списке такая музыка имеется.
        {
            music.clip = sounds[name]; // Устанавливаем.
            music.Play(); // Проигрываем.
        }
        else
        {
            Debug.Log($"Sound {name} is missing!"); // Если нет, выдаем сообщение об ошибке.
        }
    }

    /// <summary>
    /// Загружает параметры аудиодвижка.
    /// </summary>
    private void Load()
    {
        MusicVolume = PlayerPrefs.GetFloat(nameof(MusicVolume), .5f); // Загружаем громкость музыки.
        SoundVolume = PlayerPrefs.GetFloat(nameof(SoundVolume), 1f); // Загружаем громкость звуков.
        IsMute = PlayerPrefs.GetInt(nameof(IsMute), 0) == 1; // Загружаем значение бесзвучного режима.
    }
}
