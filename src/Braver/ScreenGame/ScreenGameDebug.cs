/*
 * Debug panel of three sliders that edit BraverDef's shoot interval, bullet force and muzzle turn
 * speed while the game runs. Each handler writes the new value into BraverDef and refreshes its
 * label.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Braver.ScreenGame {
  public class ScreenGameDebug : MonoBehaviour {
    public Slider            sliderShootIntervalTime;
    public TextMeshProUGUI   textShootIntervalTime;
    public Slider            sliderBulletForce;
    public TextMeshProUGUI   textBulletForce;
    public Slider            sliderDegreesPerSecondOfMuzzle;
    public TextMeshProUGUI   textDegreesPerSecondOfMuzzle;

    private void Start() {
      // Values set before the listeners are attached raise no handler, and the later reassignment
      // of the same value raises none either, since a Slider fires onValueChanged only when its
      // value changes; that is why the labels are set by hand.
      sliderShootIntervalTime.value = BraverDef.PLAYER_SHOOT_INTERVAL_TIME;
      sliderBulletForce.value       = BraverDef.BULLET_FORCE;

      sliderShootIntervalTime.onValueChanged.AddListener((time) => {
        OnValueChangedShootIntervalTime(time);
      });
      sliderShootIntervalTime.value = BraverDef.PLAYER_SHOOT_INTERVAL_TIME;
      textShootIntervalTime.SetText($"{BraverDef.PLAYER_SHOOT_INTERVAL_TIME:0.000}");

      sliderBulletForce.onValueChanged.AddListener((force) => {
        OnValueChangedBulletForce(force);
      });
      sliderBulletForce.value = BraverDef.BULLET_FORCE;
      textBulletForce.SetText($"{BraverDef.BULLET_FORCE:0.0}");

      sliderDegreesPerSecondOfMuzzle.onValueChanged.AddListener((degree) => {
        OnValueDegreesPerSecondOfMuzzle(degree);
      });
      sliderDegreesPerSecondOfMuzzle.value = BraverDef.DEGREES_PER_SECOND_OF_MUZZLE;
      textDegreesPerSecondOfMuzzle.SetText($"{BraverDef.DEGREES_PER_SECOND_OF_MUZZLE:0.0}");
    }

    private void OnValueChangedShootIntervalTime(float time) {
      BraverDef.PLAYER_SHOOT_INTERVAL_TIME = time;
      // The interval label shows three decimals, e.g. 0.25 as 0.250, while force and turn speed
      // show one.
      textShootIntervalTime.SetText($"{BraverDef.PLAYER_SHOOT_INTERVAL_TIME:0.000}");
    }

    private void OnValueChangedBulletForce(float force) {
      // Bullets read BULLET_FORCE at each launch, so the new force applies from the next
      // SetInitForce or StartToMove.
      BraverDef.BULLET_FORCE = force;
      textBulletForce.SetText($"{BraverDef.BULLET_FORCE:0.0}");
    }

    private void OnValueDegreesPerSecondOfMuzzle(float degree) {
      BraverDef.DEGREES_PER_SECOND_OF_MUZZLE = degree;
      textDegreesPerSecondOfMuzzle.SetText($"{BraverDef.DEGREES_PER_SECOND_OF_MUZZLE:0.0}");
    }
  }
}
