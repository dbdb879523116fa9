/*
 * Fuel gauge for a run. StartFuel reads the car from the camera and keeps its top speed and
 * starting fuel. FuelUse then reschedules itself every 0.1 s, draining fuel and drawing the bar,
 * until fuel drops below 0; ZeroSpeed then slows the car to a stop and ends the run. Refuel
 * refills the tank to the starting amount.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine; 
using UnityEngine.UI;

public class FuelSystemScript : MonoBehaviour
{
    public float fuel = 100f;
    Vector2 fuelBarScale;
    public Text fuelText;
    public GameObject fuelObject;
    float nextFuelPoint;

    SimpleControlVehicle car;
    float topSpeed;

    float fuelValue;
    bool fuelCheck;
    public GameObject fuelSliderBar;
    float fuelOffset = 55f;

    void Update()
    {
        fuelText.text = fuel.ToString("F0");
    }

    public void StartFuel()
    {
        car = Camera.main.GetComponent<cameraMovement>().carPosition.gameObject.GetComponent<SimpleControlVehicle>();
        topSpeed = car.maxSpeed;
        fuelValue = fuel;
        StartCoroutine(FuelUse());

    }

    IEnumerator FuelUse()
    {
        yield return new WaitForSeconds(0.1f);

        // 0.05 per 0.1 s is 0.5 per second, so from 100 the fuel falls below 40 after about 120 s.
        fuel = fuel - 0.05f;
        fuelText.text = fuel.ToString("F0");
        fuelSliderBar.GetComponent<Image>().fillAmount = fuel/fuelValue;
        // fuelCheck allows one pickup per tank; Refuel clears it, so the next drop below 40 spawns
        // another.
        if (fuel < 40 && !fuelCheck)
        {
            SpawnFuel1();
            fuelCheck = true;
        }

        if (fuel >= 0)
        {

            StartCoroutine(FuelUse());

        }
        else
        {
            StartCoroutine(ZeroSpeed());
        }

    }

    IEnumerator ZeroSpeed()
    {
        // If fuel is back above 1 before the car stops, the top speed is restored and draining
        // resumes. Otherwise maxSpeed falls by 0.1 every 0.1 s until it reaches 0.1 or less, and
        // then the run ends.
        if (fuel > 1)
        {

            car.maxSpeed = topSpeed;
            StartCoroutine(FuelUse());


        }
        else
        {
            yield return new WaitForSeconds(0.1f);
            if (car.maxSpeed > 0.1f)
            {
                car.maxSpeed -= 0.1f;
                StartCoroutine(ZeroSpeed());

            }
            else
            {
                Camera.main.GetComponent<cameraMovement>().carPosition.gameObject.GetComponent<AudioSource>().enabled = false;
                Debug.Log("NO Fuel GameOver");
                Camera.main.GetComponent<cameraMovement>().GameOver();
            }
        }
    }

    public void Refuel()
    {
        fuel = fuelValue;
        fuelCheck = false;
    }

    public void SpawnFuel1()
    {

        GameObject CloneObj = Instantiate(fuelObject);
        // The pickup appears starting-fuel units ahead of the camera, 100 with default fuel, at a
        // whole-number height from -2 to 1, since the int Random.Range excludes its maximum.
        nextFuelPoint = Camera.main.transform.position.x + (fuelValue);

        CloneObj.transform.position = new Vector2(nextFuelPoint, Random.Range(-2, 2));
        CloneObj.transform.parent = transform;

    }

}
