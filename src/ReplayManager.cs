/*
 * Wraps EZReplayManager to record, stop and play back replays. StopRecording stores the recorded
 * duration, which Replay needs to turn a seconds-before-end value into a recorder position. While
 * replaying, ToggleGUI flips the in-game menu cameras and HUD textures. Cameras are registered in
 * two steps, original then clone, so SetVisibleCamera can enable one clone and disable the rest.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ReplayManager : SingletonPelota<ReplayManager> {

	public int maxRecordFrames = 600;

	private bool recording;
	private float startTime;
	private float recordedTime;
	private Dictionary<Camera, Camera> cameras;
	

	private ReplayManager() {
		this.recording = false;
		this.cameras = new Dictionary<Camera, Camera>();
		// Field initializers run before the constructor body, so maxRecordFrames is 600 when it is
		// copied here.
		EZReplayManager.singleton.maxRecordFrames = maxRecordFrames;
	}

	public void Record() {
		if(recording)
			StopRecording();

		recording = true;
		EZReplayManager.record();
		this.startTime = Time.time;
	}

	public void Replay(float time, int speed) {
		if(recording)
			StopRecording();

		// ToggleGUI flips the current state rather than hiding it, so each Replay must be matched
		// by exactly one StopReplay.
		ToggleGUI();

		// time is seconds before the end of the recording. With recordedTime 20, time 5 and
		// maxPositions 1000, the position is 15/20*1000 = 750. With time 18 the result is 100, and
		// since 1000-100 exceeds 600 it is clamped to 400.
		int position = (int)((this.recordedTime - time) / this.recordedTime * EZReplayManager.maxPositions);
		if(EZReplayManager.maxPositions - position > this.maxRecordFrames)
			position = EZReplayManager.maxPositions - this.maxRecordFrames;

		EZReplayManager.play(speed, true, false, true);

		// The start position is applied after play is called and then executed.
		EZReplayManager.recorderPosition = position;
		EZReplayManager.singleton.execRecorderAction();
	}

	public void StopRecording() {
		recording = false;
		EZReplayManager.stop();
		this.recordedTime = Time.time - this.startTime;
	}

	public void StopReplay() {
		EZReplayManager.switchModeTo(ManagerMode.NORMAL);
		ToggleGUI();
		FadeOutReplay();
	}

	public void FadeOutReplay() {
		iTween.CameraFadeAdd();
		iTween.CameraFadeFrom(0.5f, 1f);
	}

	public void ToggleGUI () {
		GameObject gui = GameObject.Find("MenuInGame");
		if(gui != null) {
			Camera[] guiCameras = gui.GetComponentsInChildren<Camera>();
			foreach (Camera guiCamera in guiCameras) {
				guiCamera.enabled = !guiCamera.enabled;
			}
		}

		GameObject hud = GameObject.Find("HUD");
		if(hud != null) {
			GUITexture[] textures = hud.GetComponentsInChildren<GUITexture>();
			foreach (GUITexture texture in textures) {
				texture.enabled = !texture.enabled;
			}
		}
	}

	public void RegisterOriginalCamera(Camera originalCamera) {
		// Dictionary.Add throws if the same original is registered twice, whereas the indexer in
		// RegisterClonedCamera adds or replaces without checking.
		this.cameras.Add(originalCamera, null);
	}

	public void RegisterClonedCamera(Camera originalCamera, Camera clonedCamera) {
		this.cameras[originalCamera] = clonedCamera;
	}

	public void RegisterObjectForRecord(GameObject recordGameObject) {
		EZReplayManager.mark4Recording(recordGameObject);
	}

	public void SetVisibleCamera (Camera camera) {
		// Only registered original cameras are accepted, and the clone is what becomes visible.
		if(!this.cameras.ContainsKey(camera)) {
			return;
		}

		FadeOutReplay();
		EnableCameraOnReplay(camera);
	}

  
	private void EnableCameraOnReplay(Camera camera) {
		foreach (KeyValuePair<Camera, Camera> pair in this.cameras) {
			// Originals with no clone registered yet are skipped.
			if(pair.Value == null)
				continue;

			if(pair.Key.Equals(camera)) {
				pair.Value.enabled = true;
			} else {
				pair.Value.enabled = false;
			}
		}
	}
}
