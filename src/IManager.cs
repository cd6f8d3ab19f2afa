/*
 * Interface for managers with init, timed update, disk save/load, and flag and type queries.
 */
using UnityEngine;

public interface IManager
{
	void Init();
	void MUpdate(float deltaTime);
	void SaveAllToDisk();
	void LoadAllFromDisk();
	MainController.Flag GetFlag();
	System.Type ClassType();
}
