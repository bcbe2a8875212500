/*
 * Keeps a minimap: a singleton list pairs world objects with UI markers spawned from objOnMap
 * under BackGround. GameController calls AddNew and Remove as targets change. Update moves the
 * background by the player's x and z, rotates the player mark by the player's yaw, and places
 * every marker from its object's world position.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class Map : MonoBehaviour
{
    [Serializable]
    public class ObjectOnTheMap
    {
        public GameObject MapGO;
        public RectTransform MapTr;
        public GameObject WorldGO;
        public Transform WorldTr;
    }

    //Singleton
    private static Map _instance;

    public float Kx;
    public float Ky;
    public float Dx;
    public float Dy;
    public float RadarSqrRadius;
    public float CircleRadarRadius;

    public Transform Player;
    public RectTransform PlayersMark;
    public RectTransform BackGround;

    [Header("Prefab")]
    public GameObject objOnMap;

    [Header("Objects")]
    public List<ObjectOnTheMap> objectsOnTheMap;
    private ObjectOnTheMap objectOnTheMap;
    private int i;

    public static Map Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = FindObjectOfType<Map>();
            }

            return _instance;
        }
    }

    public void AddNew(GameObject _worldGO, Sprite _sprite)
    {
        ObjectOnTheMap f = new ObjectOnTheMap();
        f.WorldGO = _worldGO;
        f.WorldTr = _worldGO.transform;
        f.MapGO = Instantiate(objOnMap);
        f.MapTr = f.MapGO.GetComponent<RectTransform>();
        f.MapGO.GetComponent<Image>().sprite = _sprite;
        // The marker is parented to BackGround, so it moves with the background.
        f.MapTr.SetParent(BackGround.transform);
        objectsOnTheMap.Add(f);
    }

    /// <summary>
    /// Removes only the first entry that matches; setting i past Count ends the loop right after
    /// RemoveAt.
    /// </summary>
    public void Remove(GameObject _worldGO)
    {
        for (i = 0; i < objectsOnTheMap.Count; i++)
        {
            if (objectsOnTheMap[i].WorldGO == _worldGO)
            {
                Destroy(objectsOnTheMap[i].MapGO);
                objectsOnTheMap.RemoveAt(i);
                i = objectsOnTheMap.Count + 10;
            }
        }
    }

    void Start()
    {
        // Relies on GameController's Awake having spawned the player before this Start runs.
        Player = GameController.Instance.player.transform;
    }
	
	void Update ()
    {
        // Markers use the negation of this formula and are children of BackGround. Relative to
        // BackGround's parent, each marker therefore sits at the player's position minus the
        // object's position, scaled by Kx and Ky, with the Dx and Dy terms cancelling out.
        BackGround.anchoredPosition =
            new Vector2(
                Player.position.x * Kx + Dx,
                Player.position.z * Ky + Dy
                );

        // Negates the y angle so the mark turns the same way on screen as the car does seen from
        // above.
        PlayersMark.eulerAngles = new Vector3(0f, 0f, -Player.eulerAngles.y);
        
        for(i = 0; i < objectsOnTheMap.Count; i++)
        {
            objectOnTheMap = objectsOnTheMap[i];
            objectOnTheMap.MapTr.anchoredPosition = new Vector2(
                objectOnTheMap.WorldTr.position.x * (-Kx) - Dx,
                objectOnTheMap.WorldTr.position.z * (-Ky) - Dy
                );
        }
    }
}
