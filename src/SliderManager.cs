using UnityEngine;
using UnityEngine.UI;


public class SliderManager : MonoBehaviour {
    public Slider sedentario;


    // Use this for initialization
    void Start () {
        //Finding the "Slider" Object.
        sedentario.name = FindObjectOfType<Slider>().name = "SliderSedentario";
        Debug.Log("Sedentario: Localizou objeto Sedentario");
        //Setting the value of the slider to the dificulty.(in this case 80)
        SetSliderValue(sedentario, 80);
    }
    // Update is called once per frame
    void Update () {
    }
    public void resetSlider(Slider slider)
    {
    }
    public void GetSliderValue(Slider slider)
    {
    }
    //Set the value of the slider (80).
    public void SetSliderValue(Slider slider, int value)
    {
        slider.value = value;
        Debug.Log("Sedentario.SetSliderValue: Alterdo valor para:" + slider.value.ToString());
    }
    public void SetSliderAlarm(Slider slider)
    {
    }
}
