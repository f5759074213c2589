/*
 * Reads and adds to the coin and nitro counts as PlayerPrefs ints, where a missing key reads 0.
 * Adding reads and then writes, so AddCountCoin(300) on a count of 500 stores 800.
 */
using UnityEngine;

/// <summary>
/// The player's coins and nitro, kept in PlayerPrefs.
/// </summary>
public class GameSettings
{
    private static string KEY_COUNT_COIN = "key_count_coin";
    private static string KEY_COUNT_N2O = "key_count_n2o";

    public static int CountCoin
    {
        get { return PlayerPrefs.GetInt(KEY_COUNT_COIN); }
    }

    public static int CountN2O
    {
        get { return PlayerPrefs.GetInt(KEY_COUNT_N2O); }
    }

    public static void AddCountCoin(int count)
    {
        PlayerPrefs.SetInt(KEY_COUNT_COIN, CountCoin + count);
    }

    public static void AddCountN2O(int count)
    {
        PlayerPrefs.SetInt(KEY_COUNT_N2O, CountN2O + count);
    }
}
