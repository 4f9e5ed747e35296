using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Cars and pumpkins stand one to a road tile near the player's tile; police, as many as the threat
/// level, drive at the target. Each goes when its tile is gone, and cars and pumpkins also when
/// their tile falls out of range.
/// </summary>
public class VehicleManager : MonoBehaviour
{
    public GameObject car;
    public GameObject police;
    public GameObject pumpkin;

    // Tiles on each side of the player's tile that get a car or pumpkin.
    public int radius = 1;
    public float policeSpeed = 10f;

    Dictionary<GameObject, TileLocation> cars = new Dictionary<GameObject, TileLocation>();
    Dictionary<GameObject, TileLocation> pumpkins = new Dictionary<GameObject, TileLocation>();
    Dictionary<GameObject, TileLocation> policeCars = new Dictionary<GameObject, TileLocation>();

    public void SpawnStartingVehicles(Dictionary<TileLocation, TileData> tiles, TileLocation userTile, Vector3 playerPos, bool spawnCars)
    {
        ClearAllCars();
        if (spawnCars)
        {
            Fill(cars, car, tiles, userTile);
        }
    }

    public void MyUpdate(Dictionary<TileLocation, TileData> tiles, TileLocation userTile, Vector3 playerPos, int threatLevel, Transform target, bool spawnCars, bool spawnPolice, bool spawnPumpkins)
    {
        RemoveGone(cars, tiles, userTile, true, spawnCars);
        RemoveGone(pumpkins, tiles, userTile, true, spawnPumpkins);
        RemoveGone(policeCars, tiles, userTile, false, spawnPolice);

        if (spawnCars)
        {
            Fill(cars, car, tiles, userTile);
        }
        if (spawnPumpkins)
        {
            Fill(pumpkins, pumpkin, tiles, userTile);
        }
        if (spawnPolice)
        {
            UpdatePolice(tiles, userTile, threatLevel, target);
        }
    }

    public void ClearAllCars()
    {
        Clear(cars);
        Clear(pumpkins);
        Clear(policeCars);
    }

    void Clear(Dictionary<GameObject, TileLocation> vehicles)
    {
        foreach (GameObject vehicle in vehicles.Keys)
        {
            Destroy(vehicle);
        }
        vehicles.Clear();
    }

    void RemoveGone(Dictionary<GameObject, TileLocation> vehicles, Dictionary<TileLocation, TileData> tiles, TileLocation userTile, bool keepInRange, bool keep)
    {
        foreach (GameObject vehicle in new List<GameObject>(vehicles.Keys))
        {
            TileLocation location = vehicles[vehicle];
            if (!keep || !tiles.ContainsKey(location) || (keepInRange && !InRange(location, userTile)))
            {
                Destroy(vehicle);
                vehicles.Remove(vehicle);
            }
        }
    }

    void Fill(Dictionary<GameObject, TileLocation> vehicles, GameObject prefab, Dictionary<TileLocation, TileData> tiles, TileLocation userTile)
    {
        foreach (TileLocation location in RoadTilesInRange(tiles, userTile))
        {
            if (!vehicles.ContainsValue(location))
            {
                Spawn(vehicles, prefab, location);
            }
        }
    }

    /// <summary>
    /// New police start on a random road tile in range; extra ones go when the threat level drops.
    /// </summary>
    void UpdatePolice(Dictionary<TileLocation, TileData> tiles, TileLocation userTile, int threatLevel, Transform target)
    {
        List<TileLocation> roads = RoadTilesInRange(tiles, userTile);
        while (policeCars.Count < threatLevel && roads.Count > 0)
        {
            Spawn(policeCars, police, roads[Random.Range(0, roads.Count)]);
        }
        List<GameObject> policeList = new List<GameObject>(policeCars.Keys);
        for (int i = threatLevel; i < policeList.Count; i++)
        {
            Destroy(policeList[i]);
            policeCars.Remove(policeList[i]);
        }

        foreach (GameObject policeCar in policeCars.Keys)
        {
            Vector3 targetPos = new Vector3(target.position.x, policeCar.transform.position.y, target.position.z);
            policeCar.transform.LookAt(targetPos);
            policeCar.transform.position = Vector3.MoveTowards(policeCar.transform.position, targetPos, policeSpeed * Time.deltaTime);
        }
    }

    void Spawn(Dictionary<GameObject, TileLocation> vehicles, GameObject prefab, TileLocation location)
    {
        GameObject vehicle = Instantiate(prefab, WorldManager.TilePosition(location), Quaternion.identity, transform);
        vehicles.Add(vehicle, location);
    }

    /// <summary>
    /// A road tile has a road on at least one side. The player's own tile is left out.
    /// </summary>
    List<TileLocation> RoadTilesInRange(Dictionary<TileLocation, TileData> tiles, TileLocation userTile)
    {
        List<TileLocation> roads = new List<TileLocation>();
        foreach (KeyValuePair<TileLocation, TileData> tile in tiles)
        {
            TileData data = tile.Value;
            if (InRange(tile.Key, userTile) && !tile.Key.Equals(userTile) &&
                (data.northRoads > 0 || data.southRoads > 0 || data.eastRoads > 0 || data.westRoads > 0))
            {
                roads.Add(tile.Key);
            }
        }
        return roads;
    }

    bool InRange(TileLocation location, TileLocation userTile)
    {
        return Mathf.Abs(location.x - userTile.x) <= radius && Mathf.Abs(location.z - userTile.z) <= radius;
    }
}
