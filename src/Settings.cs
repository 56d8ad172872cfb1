/*
 * A tuning asset created from the editor's asset menu; the three arrays hold one entry per
 * difficulty, in the order their tooltips list.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Game Settings", menuName = "AkilRush/Settings")]
public class Settings : ScriptableObject
{
    /// <summary>
    /// Index 0 is EASY through 3 NIGHTMARE, so each array needs four entries.
    /// </summary>
    [Tooltip("EASY\nNORMAL\nHARD\nNIGHTMARE")]
    public float[] velocityModifier;
    [Tooltip("EASY\nNORMAL\nHARD\nNIGHTMARE")]
    public int[] minRotateSequence;
    [Tooltip("EASY\nNORMAL\nHARD\nNIGHTMARE")]
    public int[] maxRotateSequence;
    /// <summary>
    /// Values used for the tube.
    /// </summary>
    [Header("Tube settings")]
    public float alpha;
    public float step;
    public float radius;
    public float scalex;
    public float scaley;
    public Sprite[] skins;

    [Header("Game settings:")]
    [Space]
    public float colorSpeed = 10f;
    public float angleStep = 5f;
    public float pauseBufTime = 1f;
    public float gameSpeed = 5f;

    /// <summary>
    /// Speed limits and step values used as difficulty grows.
    /// </summary>
    [Header("Difficulty settings:")]
    public float minSpeed = 1f;
    public float maxSpeed = 5f;
    public float acseleration = 0.1f;
    public int sequenceStep = 10;

    public float cutZ = -6f;
}
