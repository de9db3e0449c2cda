/*
 * Forwards its GameObject's name to TutorialController.ActionButton on a press or on Escape, so
 * one component serves several buttons told apart by name.
 */
using UnityEngine;

public class TutorialButtons : tk2dButton {

    public TutorialController controller;

    public void Click(tk2dButton button) {

        controller.ActionButton(this.gameObject.name);
    }

    void Start() {

        base.Start();

        this.ButtonPressedEvent += new ButtonHandlerDelegate(this.Click);
    }

    void Update() {

        base.Update();


        if (Input.GetKeyDown(KeyCode.Escape)) {
            Click(this);
        }

    }
}
