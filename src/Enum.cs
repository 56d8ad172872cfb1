/// <summary>
/// Enums for game settings and menu flow. ColorType and SkinType are cycled by adding 1 and
/// wrapping from the last member to the first, so their member order sets the cycling order.
/// </summary>
public enum ColorType : byte {
    ORANGE,
    GREEN,
    YELLOW,
    PURPLE,
    WHITE
}

public enum SceneMode {
    DEMO = 0,
    GAME,
    TUTORIAL
}

public enum SkinType : byte {
    TYPE00,
    TYPE01,
    TYPE02,
    TYPE03,
    TYPE04,
    TYPE05,
    TYPE06,
    TYPE07,
    TYPE08,
    TYPE09,
    TYPE10,
    TYPE11,
    TYPE12
}

public enum MenuState : byte {
    MAIN,
    SETTINGS,
    SKIN,
    CREDIT,
    SCORE,
    GAME,
    PAUSE,
    GAME_OVER
}

public enum InputMode : byte {
    TOUCH = 0,
    GYRO
}

public enum Difficulty : byte {
    EASY,
    NORMAL,
    HARD,
    NIGHTMARE
}

public enum Dirrection {
    NONE,
    LEFT,
    RIGHT
}
