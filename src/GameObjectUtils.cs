/*
 * Searches a GameObject's descendants depth first for one whose name contains the given text,
 * ignoring case.
 */
using UnityEngine;

public static class GameObjectUtils {	
	/**
	 * Recursive function that goes through all the chidrens of a parent until it found the childname
	 * given, in case the child name is noy found it should return null
	 */
	public static GameObject GetGameObjectFromChildren(GameObject parent, string childName){
		GameObject child = null;
		string tempChildName;
		
		foreach (Transform tempGameObjectTransform in parent.transform) {
			tempChildName = tempGameObjectTransform.name.ToLower(); // set the string to lower in case is a bit different
			
			// The loop goes on after a match, so the last match in child order wins. A matching
			// child's own descendants are not searched, and null means nothing matched.
			if (tempChildName.Contains(childName.ToLower())) {
				child = tempGameObjectTransform.gameObject;
			} else if (tempGameObjectTransform.childCount > 0) {
				GameObject granChild =
					GetGameObjectFromChildren(tempGameObjectTransform.gameObject, childName);
				if (granChild != null) {
					child = granChild;
				}
			}
		}
		return child;
		}
}
