using UnityEngine;

/// <summary>
/// Makes the train of the garage page shown the one the player drives.
/// </summary>
public class TrainShop : MonoBehaviour
{
    public void Train1()
    {
        PlayerPrefs.SetInt("SELECTED_TRAIN", 1);
    }
    public void Train2()
    {
        PlayerPrefs.SetInt("SELECTED_TRAIN", 2);
    }
    public void Train3()
    {
        PlayerPrefs.SetInt("SELECTED_TRAIN", 3);
    }
    public void Train4()
    {
        PlayerPrefs.SetInt("SELECTED_TRAIN", 4);
    }
    public void Train5()
    {
        PlayerPrefs.SetInt("SELECTED_TRAIN", 5);
    }
    public void Train6()
    {
        PlayerPrefs.SetInt("SELECTED_TRAIN", 6);
    }
}
