/*
 * Builds a playable aircraft from a plain-text configuration of "key: value" lines. It parses that
 * file into fields, then instantiates a base prefab picked by aircraft class and a 3D model, and
 * nests the model under the prefab's "_model" child through the model's gravity pivot. The steps
 * in create then strip the prefab's own meshes, align wheel pivots, and attach controllers,
 * cameras, lights, sounds, cockpit instruments and extra components, registering parts with a
 * TGAircraftCreator. Almost every step finds objects through getChildByName, which rebuilds the
 * shared childs list each time, so loops read whatever the most recent lookup collected.
 * createAircraft must run first because it sets aircraft and creator, setCameras must precede
 * setAircraftInfo because it sets distancePivotZ, and materials are assigned before createCockpit
 * so the cabin material overrides the aircraft one.
 */
using System.Collections;
using UnityEngine;
using Thetis.USIM;
using System.IO;
using SimpleJSON;

/// <summary>
/// Entry point is createWithFile; the private steps rely on the fields create fills from the file
/// and on aircraft and creator set by createAircraft.
/// </summary>
public class TGConstructor : MonoBehaviour {

    // aircraft prefabs
    public GameObject[] aircraftPadraoPrefabs;

    // fields

    private GameObject modelo;
    /// <summary>
    /// When true, create finishes by calling creator.install() on the new aircraft; when false the
    /// aircraft is built but not installed.
    /// </summary>
    public bool install = true;
    private bool haveGear;
    private bool haveSpoiler;
    private float maxSurfaceAngleDeflection;
    private float maxRudderAngleOfDeflection;
    private float maxSpoilerAngleDeflection;
    private float[] flaps;
    private GameObject aircraft;
    /// <summary>
    /// Flat list of every descendant of this object, rebuilt by populateChildList on each
    /// getChildByName call; loops iterate it directly, so they see the hierarchy as of the last
    /// lookup.
    /// </summary>
    private ArrayList childs;
    /// <summary>
    /// Same kind of flat list, but built only from the freshly instantiated model, which is not yet
    /// under this object when it is searched.
    /// </summary>
    private ArrayList childsToGravityCenter;
    /// <summary>
    /// The instantiated model root; createModel reads it through childsToGravityCenter to find its
    /// gravity pivot.
    /// </summary>
    private GameObject aircraftModel;
    private string aircraftName;
    /// <summary>
    /// Comma list from the file; addThetisControllers reads indexes 0 to 3 as flap, gear, reverse
    /// and wing animation names, so it needs at least four entries.
    /// </summary>
    private string[] animationNames;
    /// <summary>
    /// Durations in the same order as animationNames; entries 1 and 2 become gear and reverse
    /// playback speeds as their reciprocals.
    /// </summary>
    private float[] animationTimes;
    /// <summary>
    /// Local rotation axes handed to AirplaneController: ailerons, elevators and spoilers turn
    /// about X, the rudder about Y.
    /// </summary>
    private Vector3 aileronAxis = new Vector3(1, 0, 0);
    private Vector3 elevatorAxis = new Vector3(1, 0, 0);
    private Vector3 rudderAxis = new Vector3(0, 1, 0);
    private Vector3 spoilerAxis = new Vector3(1, 0, 0);
    private Material materialCabine;
    private Material materialPilot;
    /// <summary>
    /// Compared with JoystickCockpit.JOYSTICK_CESSNA in createCockpit to choose how joystick and
    /// lever travel are measured.
    /// </summary>
    private int cockpitType;
    /// <summary>
    /// Cached after the first lookup (in createCockpit) and reused by setCameras, so the second
    /// search only runs if the first one failed.
    /// </summary>
    private GameObject cabine;
    private GameObject cabineLow;
    /// <summary>
    /// Passed to getChildByName only to refresh childs; a miss with this name is not logged.
    /// </summary>
    private string ANY_OBJECT = "any";
    private string Sound_far, Sound_stage1, Sound_stage2, Sound_engineOff, Sound_starter;
    private TGAircraftCreator creator;
    private string cockpitName;
    private string pilotName;
    private Material materialExtra;
    private string[] extraScripts;
    private string aircraftInfoName = string.Empty;
    /// <summary>
    /// Comma-separated text from the file, split into strings and stored on AircraftInfo.scales
    /// without conversion.
    /// </summary>
    private string airplaneScale = string.Empty;

    public AircraftBuilder.AircraftPadrao aircraftPadraoSelected;
    /// <summary>
    /// Not read from the file; copied onto the creator for each engine in engineTurbineCreation.
    /// </summary>
    public AircraftBuilder.EngineType engineTypeSelected;
    /// <summary>
    /// Set in setCameras from rudder-to-wheel length and clamped to a minimum there, then read by
    /// setAircraftInfo as aircraftSize.
    /// </summary>
    private float distancePivotZ;
    private TextAsset configuration;

    void Start()
    {
    }

    /// <summary>
    /// Reads the whole file into a TextAsset so getConfigurationValue can scan it, then builds the
    /// aircraft immediately.
    /// </summary>
    public void createWithFile(FileInfo config)
    {
        configuration = new TextAsset(File.ReadAllText(config.FullName));
        // The name without extension appears in getConfigurationValue's missing-key message.
        configuration.name = Path.GetFileNameWithoutExtension(config.Name);
        create();
    }

    /// <summary>
    /// Returns the text after the first colon on the first line that contains key anywhere,
    /// trimmed; a key contained in a longer key or in an earlier line's value matches that line
    /// instead.
    /// </summary>
    private string getConfigurationValue(TextAsset txt, string key)
    {
        // Splitting on '\n' alone leaves a trailing '\r' on Windows line endings; the Trim below
        // removes it from the value.
        string[] lines = txt.text.Split('\n');

        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i].IndexOf(key) >= 0)
            {
                // Example: "flaps: 0,10,20" gives "0,10,20"; "a: b:c" gives only "b"; a matching
                // line with no colon throws IndexOutOfRangeException.
                string[] parts = lines[i].Split(':');
                string part = parts[1];
                return part.Trim();
            }
        }
        // Keys containing "ExtraTexture" are allowed to be absent without a log; every other miss
        // is logged and returns an empty string.
        if (key.IndexOf("ExtraTexture") < 0)
            Debug.Log("Parametro: " + key + " nao encontrado no arquivo " + txt.name);

        return string.Empty;
    }

    /// <summary>
    /// Parses every setting before any object is built, so a missing or malformed value stops the
    /// build before the scene changes; then runs the build steps in a fixed order.
    /// </summary>
    private void create()
    {
        TextAsset cfg = configuration;
        // Resources.Load returns null when the asset is not under the named path, and
        // createModel's Instantiate then fails.
        modelo = (GameObject)Resources.Load("AircraftCreator/" + getConfigurationValue(cfg, "modelo"));
        aircraftName = getConfigurationValue(cfg, "aircraftName");
        // Enum.Parse is case-sensitive here and throws on a name that is not a member of
        // AircraftPadrao.
        aircraftPadraoSelected = (AircraftBuilder.AircraftPadrao)System.Enum.Parse(typeof(AircraftBuilder.AircraftPadrao), getConfigurationValue(cfg, "aircraftPadraoSelected"));
        // An absent key yields an empty string, which bool.Parse, float.Parse and int.Parse reject
        // with a FormatException.
        haveGear = bool.Parse(getConfigurationValue(cfg, "haveGear"));
        haveSpoiler = bool.Parse(getConfigurationValue(cfg, "haveSpoiler"));
        // float.Parse uses the current culture, so the decimal separator in the file has to match
        // it.
        maxSurfaceAngleDeflection = float.Parse(getConfigurationValue(cfg, "maxSurfaceAngleDeflection"));
        maxRudderAngleOfDeflection = float.Parse(getConfigurationValue(cfg, "maxRudderAngleOfDeflection"));
        maxSpoilerAngleDeflection = float.Parse(getConfigurationValue(cfg, "maxSpoilerAngleDeflection"));
        // Example: "0,10,20" becomes {0, 10, 20}; the same array instance is later shared by
        // TGControlAnimator and FlapManager.
        flaps = System.Array.ConvertAll<string, float>(getConfigurationValue(cfg, "flaps").Split(','), float.Parse);
        animationNames = getConfigurationValue(cfg, "animationNames").Split(',');
        animationTimes = System.Array.ConvertAll<string, float>(getConfigurationValue(cfg, "animationTimes").Split(','), float.Parse);
        materialCabine = (Material)Resources.Load("AircraftCreator/Texture/" + getConfigurationValue(cfg, "materialCabine"));
        materialPilot = (Material)Resources.Load("AircraftCreator/Texture/" + getConfigurationValue(cfg, "materialPilot"));
        materialExtra = (Material)Resources.Load("AircraftCreator/Texture/" + getConfigurationValue(cfg, "materialExtra"));
        cockpitType = int.Parse(getConfigurationValue(cfg, "cockpitType"));
        cockpitName = getConfigurationValue(cfg, "cockpitName");
        pilotName = getConfigurationValue(cfg, "pilotName");
        Sound_far = getConfigurationValue(cfg, "Sound_far");
        Sound_stage1 = getConfigurationValue(cfg, "Sound_stage1");
        Sound_stage2 = getConfigurationValue(cfg, "Sound_stage2");
        Sound_engineOff = getConfigurationValue(cfg, "Sound_engineOff");
        Sound_starter = getConfigurationValue(cfg, "Sound_starter");
        // Empty entries are dropped, so an empty value becomes a zero-length array and
        // setExtraScripts adds nothing.
        extraScripts = getConfigurationValue(cfg, "extraScripts").Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
        aircraftInfoName = getConfigurationValue(cfg, "aircraftInfoName");
        airplaneScale = getConfigurationValue(cfg, "airplaneScale");

        // The model and the base prefab's physics pivots are lined up before cameras and lights are
        // placed on its parts; removeUnsusedUSIMFeatures strips every renderer outside the model, so
        // the colliders leave the model after it.
        createAircraft();
        createModel();
        removeUnsusedUSIMFeatures();
        moveUSIMColliderAndAirplane();
        changePositionBasedOnPivot(BuilderVARIABLES.USIM_WHEEL_PIVOT_FRONT, BuilderVARIABLES.WHEEL_MAIN_FRONT);
        associateUSIMtoMODEL(BuilderVARIABLES.USIM_WHEEL_PIVOT_FRONT, BuilderVARIABLES.WHEEL_MAIN_FRONT);
        modelColiderRemoveMaterial();
        addThetisControllers();
        setCameras();
        setLights();
        setSounds();
        setAircraftInfo();
        setExtraScripts();
        setAutoPilot();
        removeCloneWord();
        setLayerAircraft();

        if (install)
            creator.install();
    }

    /// <summary>
    /// Puts every object under this one, but not this object itself, on the "Aircraft" layer; the
    /// layer must be defined, since LayerMask.NameToLayer returns -1 for an unknown name.
    /// </summary>
    private void setLayerAircraft()
    {
        // The lookup refreshes childs so the loop below walks the current hierarchy.
        getChildByName(ANY_OBJECT);

        for (int i = 0; i < childs.Count; i++)
        {
            GameObject temp = (GameObject)childs[i];
            temp.layer = LayerMask.NameToLayer("Aircraft");
        }
    }

    private void setAutoPilot()
    {
        aircraft.AddComponent<Garrario.TGAutoPilot>();
    }

    /// <summary>
    /// The extra material is copied to the creator even when no scripts are listed.
    /// </summary>
    private void setExtraScripts()
    {
        creator.materialExtra = this.materialExtra;

        if (extraScripts == null || extraScripts.Length == 0)
            return;

        // Each name is resolved with System.Type.GetType, which finds a type outside the executing
        // assembly and mscorlib only when the name is assembly-qualified.
        for (int i = 0; i < extraScripts.Length; i++)
            aircraft.AddComponent(System.Type.GetType(extraScripts[i].Trim()));
    }

    /// <summary>
    /// Copies parsed settings and measured values onto the AircraftInfo component the base prefab
    /// must already carry.
    /// </summary>
    private void setAircraftInfo()
    {
        #region THETIS SCRIPT

        AircraftInfo script = aircraft.GetComponent<AircraftInfo>();

        script.aircraftName = this.aircraftInfoName;
        script.cockpitType = this.cockpitType;

        script.haveGear = this.haveGear;
        script.haveSpoiler = this.haveSpoiler;

        script.aircraftType = this.aircraftPadraoSelected;
        // Uses the clamped value left by setCameras, so this must run after it.
        script.aircraftSize = distancePivotZ;

        // Each lookup takes the first object whose name contains the constant, so a wheel name
        // contained in another object's name can pick that object.
        GameObject wheelMainFront = getChildByName(BuilderVARIABLES.WHEEL_MAIN_FRONT);
        GameObject wheelMainLeft = getChildByName(BuilderVARIABLES.WHEEL_MAIN_LEFT);
        GameObject wheelMainRight = getChildByName(BuilderVARIABLES.WHEEL_MAIN_RIGHT);

        script.posWheelFront = wheelMainFront.transform;
        script.posWheelLeft = wheelMainLeft.transform;
        script.posWheelRight = wheelMainRight.transform;

        string[] scales = airplaneScale.Split(',');
        script.scales = scales;
        #endregion
    }

    /// <summary>
    /// Hands the creator the rudder-to-gravity-pivot depth and every object named as a light.
    /// </summary>
    private void setLights()
    {
        GameObject[] leme = getControlSurfaces(BuilderVARIABLES.RUDDER);
        GameObject pivotGravity = getChildByName(BuilderVARIABLES.PIVOT_CENTER_OF_GRAVITY);
        // Example: rudder at z = -12 and pivot at z = 3 give dist = 15; the rudder list must be
        // non-empty or leme[0] throws.
        float dist = Mathf.Abs(leme[0].transform.position.z - pivotGravity.transform.position.z);
        creator.dist = dist;

        getChildByName(ANY_OBJECT);

        for (int i = 0; i < childs.Count; i++)
        {
            GameObject temp = (GameObject)childs[i];

            // Matching is case-insensitive on trimmed names; an object whose name holds two light
            // keywords is added once per keyword.
            if (temp.name.ToLower().Trim().IndexOf(BuilderVARIABLES.LIGHT_GREEN.ToLower().Trim()) >= 0)
                creator.addToLights(temp);

            if (temp.name.ToLower().Trim().IndexOf(BuilderVARIABLES.LIGHT_RED.ToLower().Trim()) >= 0)
                creator.addToLights(temp);
            
            if (temp.name.ToLower().Trim().IndexOf(BuilderVARIABLES.LIGHT_FAROL.ToLower().Trim()) >= 0)
                creator.addToLights(temp);
            
            if (temp.name.ToLower().Trim().IndexOf(BuilderVARIABLES.LIGHT_BLINK.ToLower().Trim()) >= 0)
                creator.addToLights(temp);
            
            if (temp.name.ToLower().Trim().IndexOf(BuilderVARIABLES.LIGHT_TRANSPONDER.ToLower().Trim()) >= 0)
                creator.addToLights(temp);
            
            if (temp.name.ToLower().Trim().IndexOf(BuilderVARIABLES.LIGHT_WHITE.ToLower().Trim()) >= 0)
                creator.addToLights(temp);
        }
    }

    /// <summary>
    /// Instantiates the shared camera rig under the aircraft and places each camera relative to
    /// measured parts, deriving sizes from distances between them.
    /// </summary>
    private void setCameras()
    {
        // Instantiate places the rig at its prefab pose in world space, and assigning the parent
        // keeps that world pose.
        GameObject preCameras = (GameObject)GameObject.Instantiate(Resources.Load("AircraftCreator/CommonItens/" + "CAMERAS"));
        preCameras.transform.parent = aircraft.transform;
        var thetis = aircraft.GetComponent<TGEnginesManager>();
        thetis.cameras = preCameras;

        // find cameras
        Transform cockpit = preCameras.transform.FindChild("Cockpit");
        Transform clear = preCameras.transform.FindChild("Clear");
        Transform wing = preCameras.transform.FindChild("Wing");
        Transform orbit = preCameras.transform.FindChild("Orbit");
        Transform rudder = preCameras.transform.FindChild("Rudder");
        Transform flyby = preCameras.transform.FindChild("FlyBy");
        Transform gear = preCameras.transform.FindChild("Gear");
        Transform tower = preCameras.transform.FindChild("Tower");
        Transform turbine = preCameras.transform.FindChild("Turbine");

        GameObject cameraHead = getChildByName(BuilderVARIABLES.CAMERA_PILOT_HEAD);
        if (cameraHead != null)
        {
            // Both cockpit views sit at the pilot-head marker with the aircraft's rotation.
            setToSamePosition(cockpit.gameObject, cameraHead);
            setToSamePosition(clear.gameObject, cameraHead);
            // Zeroing local X in the rig's space puts the clear view on the rig's centre line
            // while keeping the head's height and depth.
            clear.transform.localPosition = new Vector3(0, clear.transform.localPosition.y, clear.transform.localPosition.z);
        }
        else
        {
            // Without a head marker both cockpit views fall back to the front main wheel.
            GameObject pivot = getChildByName(BuilderVARIABLES.WHEEL_MAIN_FRONT);
            setToSamePosition(cockpit.gameObject, pivot);
            setToSamePosition(clear.gameObject, pivot);
        }

        GameObject[] elevator = getControlSurfaces(BuilderVARIABLES.ELEVATOR_RIGHT);
        GameObject[] lemes = getControlSurfaces(BuilderVARIABLES.RUDDER);

        // Half the height between elevator and rudder lifts the rudder camera above and behind the
        // rudder.
        float rudderdist = Mathf.Abs(elevator[0].transform.position.y - lemes[0].transform.position.y) / 2;
        // Example: elevator at y = 2 and rudder at y = 6 give rudderdist = 2, so the camera rises
        // 2 and moves 2 along local Z before tilting 20 degrees about X.
        setToSamePosition(rudder.gameObject, lemes[0]);
        rudder.transform.localPosition = new Vector3(rudder.transform.localPosition.x, rudder.transform.localPosition.y + rudderdist, rudder.transform.localPosition.z + rudderdist);
        rudder.transform.Rotate(new Vector3(20, 0, 0));

        GameObject pivotGravity = getChildByName(BuilderVARIABLES.PIVOT_CENTER_OF_GRAVITY);
        // WW2 aircraft measure from the left main wheel, every other class from the front wheel.
        GameObject pivotCenterAircraft = getChildByName(this.aircraftPadraoSelected == AircraftBuilder.AircraftPadrao.WW2 ? BuilderVARIABLES.WHEEL_MAIN_LEFT : BuilderVARIABLES.WHEEL_MAIN_FRONT);
        this.distancePivotZ = Mathf.Abs(lemes[0].transform.position.z - pivotCenterAircraft.transform.position.z);
        // The creator receives the length before clamping.
        creator.eixoDistancia = distancePivotZ;

        // make sure small airplanes still keep a minimum distance to their center
        float min = aircraftPadraoSelected == AircraftBuilder.AircraftPadrao.Fighter ? 25 : 15;
        // Example: a non-fighter measuring 12 is raised to 15, giving an orbit distance of 18.75;
        // a fighter measuring 30 keeps 30.
        distancePivotZ = distancePivotZ < min ? min : distancePivotZ;

        TGMouseOrbit to = orbit.GetComponent<TGMouseOrbit>();
        to.target = pivotGravity.transform;
        to.distance = distancePivotZ * 1.25f;
        setLookAtCamera(orbit.gameObject, pivotGravity);
        setLookAtCamera(tower.gameObject, pivotGravity);

        // Each of these four ends up at the aircraft origin with the aircraft's rotation.
        setToSamePosition(orbit.gameObject, aircraft);
        setToSamePosition(flyby.gameObject, aircraft);
        setToSamePosition(gear.gameObject, aircraft);
        setToSamePosition(tower.gameObject, aircraft);

        CameraCockpit ccs = cockpit.GetComponent<CameraCockpit>();
        // Reuses the cabin objects found in createCockpit when that step found them.
        cabineLow = this.cabineLow == null ? getChildByName(BuilderVARIABLES.CABINE_LOW) : cabineLow;
        if (cabineLow != null)
            ccs.cabineLow = cabineLow;

        if (cabine == null)
        {
            // Requires an exact trimmed name match, and the loop keeps going, so the last matching
            // object in childs wins.
            for (int i = 0; i < childs.Count; i++)
            {
                GameObject temp = (GameObject)childs[i];

                if (temp.name.Trim().Equals(BuilderVARIABLES.CABINE))
                    cabine = temp;
            }
        }
        if (cabine != null)
            ccs.cabine = cabine;

        if (cabine != null)
            setMaterialTo(cabine, materialCabine);

        // Cockpit-to-rudder depth stands in for aircraft length for the fly-by and gear cameras.
        float cameraFetchSize = Mathf.Abs(cockpit.transform.position.z - lemes[0].transform.position.z);
        CameraFlyBy cfb = flyby.GetComponent<CameraFlyBy>();
        cfb.aircraftSize = cameraFetchSize;
        cfb.aircraft = aircraft;

        GameObject rodatraseira = getChildByName(BuilderVARIABLES.WHEEL_MAIN_RIGHT);
        // Example: a size of 40 offsets the gear camera from the right main wheel by +2 in X, +0.5
        // in Y and -4 in Z before a -10 degree turn about Y.
        gear.transform.position = new Vector3(rodatraseira.transform.position.x + cameraFetchSize / 20,
                                    rodatraseira.transform.position.y + cameraFetchSize / 80,
                                    rodatraseira.transform.position.z - cameraFetchSize / 10);
        gear.transform.Rotate(new Vector3(0, -10, 0));

        GameObject[] rightEngines = getEngines(BuilderVARIABLES.ENGINE_RIGHT);
        GameObject[] leftEngines = getEngines(BuilderVARIABLES.ENGINE_LEFT);

        GameObject[] rightFlaps = getControlSurfaces(BuilderVARIABLES.FLAPS_RIGHT);
        GameObject[] leftFlaps = getControlSurfaces(BuilderVARIABLES.FLAPS_LEFT);

        // One fifth of the flap span; example: flaps at x = -10 and x = 10 give rdist = 4, so the
        // turbine camera moves -8, +8, +16 and the wing camera +8, +8, -24 in local space.
        float rdist = Mathf.Abs(rightFlaps[0].transform.position.x - leftFlaps[0].transform.position.x) / 5;

        GameObject engine = null;
        // Prefers the first right engine and falls back to the first left one; with no engines on
        // either side the empty left array throws.
        if (rightEngines != null && rightEngines.Length > 0)
            engine = rightEngines[0];
        else
            engine = leftEngines[0];

        setToSamePosition(turbine.gameObject, engine);
        turbine.transform.localPosition = new Vector3(turbine.transform.localPosition.x - rdist * 2,
                                                     turbine.transform.localPosition.y + rdist * 2,
                                                     turbine.transform.localPosition.z + rdist * 4);
        turbine.transform.Rotate(new Vector3(10, 140, 0));

        GameObject engineLeft;
        if (leftEngines == null || leftEngines.Length == 0)
            engineLeft = rightEngines[0];
        else
            engineLeft = leftEngines[0];

        setToSamePosition(wing.gameObject, engineLeft);
        wing.transform.localPosition = new Vector3(wing.transform.localPosition.x + rdist * 2,
                                                     wing.transform.localPosition.y + rdist * 2,
                                                     wing.transform.localPosition.z + rdist * -6);

        GameObject luzVermelha = getChildByName(BuilderVARIABLES.LIGHT_RED);
        // The wing camera is finally aimed at the red light object.
        wing.transform.LookAt(luzVermelha.transform);
    }

    /// <summary>
    /// Requires the camera to carry a TGSmoothLookAt component.
    /// </summary>
    private void setLookAtCamera(GameObject obj, GameObject target)
    {
        TGSmoothLookAt l = obj.GetComponent<TGSmoothLookAt>();
        l.target = target.transform;
    }

    /// <summary>
    /// Net effect: toMove takes baseObj's world position but the aircraft's rotation, then returns
    /// to its original parent. Each parent change keeps the world pose, so only the zeroed local
    /// values move it.
    /// </summary>
    private void setToSamePosition(GameObject toMove, GameObject baseObj)
    {
        Transform temp = toMove.transform.parent;

        toMove.transform.parent = baseObj.transform;
        toMove.transform.localPosition = Vector3.zero;
        toMove.transform.localEulerAngles = Vector3.zero;

        toMove.transform.parent = aircraft.transform;
        toMove.transform.localEulerAngles = Vector3.zero;

        toMove.transform.parent = temp;
    }

    /// <summary>
    /// Copies the sound names from the file, then picks sound objects by lowercase substring of
    /// their names.
    /// </summary>
    private void setSounds()
    {
        getChildByName(ANY_OBJECT);

        creator.Sound_far = Sound_far;
        creator.Sound_stage1 = Sound_stage1;
        creator.Sound_stage2 = Sound_stage2;
        creator.Sound_engineOff = Sound_engineOff;
        creator.Sound_starter = Sound_starter;

        for (int i = 0; i < childs.Count; i++)
        {
            GameObject temp = (GameObject)childs[i];

            // Each slot is overwritten on every match, so the last matching object in childs is
            // the one kept.
            if (temp.name.ToLower().IndexOf("sound_stage1") >= 0)
                creator.soundStage1 = temp;
            if (temp.name.ToLower().IndexOf("sound_stage2") >= 0)
                creator.soundStage2 = temp;
            if (temp.name.ToLower().IndexOf("sound_far") >= 0)
                creator.soundFar = temp;
            if (temp.name.ToLower().IndexOf("sound_airframestress") >= 0)
                creator.soundAirframestress = temp;
            if (temp.name.ToLower().IndexOf("sound_roll") >= 0)
                creator.soundRoll = temp;
            if (temp.name.ToLower().IndexOf("sound_stall") >= 0)
                creator.soundStall = temp;
            if (temp.name.ToLower().IndexOf("sound_windsounds") >= 0)
                creator.soundWindSounds = temp;
            if (temp.name.ToLower().IndexOf("sound_peoplescreaming") >= 0)
                creator.soundPeopleScreaming = temp;
            if (temp.name.ToLower().IndexOf("sound_peopletalking") >= 0)
                creator.soundPeopleTalking = temp;
            if (temp.name.ToLower().IndexOf("sound_explosion") >= 0)
                creator.soundExplosion = temp;
            if (temp.name.ToLower().IndexOf("sound_seatbelt") >= 0)
                creator.soundSeatBelt = temp;
        }
    }

    /// <summary>
    /// Adds the AirplaneController and the flap, gear, reverse and wing managers, wiring in
    /// surfaces, limits, animation names, sounds and per-wheel rotation.
    /// </summary>
    private void addThetisControllers()
    {
        AirplaneController controller = aircraft.AddComponent<AirplaneController>();
        // Each getControlSurfaces call also strips MeshRenderer and MeshFilter from the parts it
        // returns.
        controller.aileronsLeft = getControlSurfaces(BuilderVARIABLES.AILERON_LEFT);
        controller.aileronsRight = getControlSurfaces(BuilderVARIABLES.AILERON_RIGHT);
        controller.elevatorsLeft = getControlSurfaces(BuilderVARIABLES.ELEVATOR_LEFT);
        controller.elevatorsRight = getControlSurfaces(BuilderVARIABLES.ELEVATOR_RIGHT);
        controller.rudders = getControlSurfaces(BuilderVARIABLES.RUDDER);
        controller.spoilersLeft = getControlSurfaces(BuilderVARIABLES.SPOILER_LEFT);
        controller.spoilersRight = getControlSurfaces(BuilderVARIABLES.SPOILER_RIGHT);
        GameObject[] verticalFlapsRight = getControlSurfaces(BuilderVARIABLES.FLAPS_RIGHT);
        GameObject[] verticalFlapsLeft = getControlSurfaces(BuilderVARIABLES.FLAPS_LEFT);

        controller.aileronAxis = aileronAxis;
        controller.elevatorAxis = elevatorAxis;
        controller.rudderAxis = rudderAxis;
        controller.spoilersAxis = spoilerAxis;

        controller.surfaceMaxAngle = maxSurfaceAngleDeflection;
        controller.rudderMaxAngle = maxRudderAngleOfDeflection;
        controller.spoilerMaxAngle = maxSpoilerAngleDeflection;

        TGControlAnimator command = aircraft.GetComponent<TGControlAnimator>();
        // TGControlAnimator must already be on the prefab; it and FlapManager share the flaps
        // array itself.
        command.flapangles = flaps;

        TGPlaneControl p = aircraft.GetComponent<TGPlaneControl>();

        // create flap manager
        FlapManager flapManager = aircraft.AddComponent<FlapManager>();
        flapManager.flaps = flaps;

        // Each manager gets its own AudioSource on the aircraft; flap and reverse sounds loop,
        // ding and gear sounds play once.
        AudioSource flapSound = aircraft.AddComponent<AudioSource>();
        flapSound.clip = (AudioClip)Resources.Load("AircraftCreator/Sounds/FlapSound");
        flapSound.playOnAwake = false;
        flapSound.loop = true;

        AudioSource dingSound = aircraft.AddComponent<AudioSource>();
        dingSound.clip = (AudioClip)Resources.Load("AircraftCreator/Sounds/DingSound");
        dingSound.playOnAwake = false;
        dingSound.loop = false;

        flapManager.flapSound = flapSound;
        flapManager.dingSound = dingSound;

        flapManager.animationName = animationNames[0];

        // create gear manager
        GearManager gearManager = aircraft.AddComponent<GearManager>();
        AudioSource gearSound = aircraft.AddComponent<AudioSource>();
        gearSound.clip = (AudioClip)Resources.Load("AircraftCreator/Sounds/GearSound");
        gearSound.playOnAwake = false;
        gearSound.loop = false;

        gearManager.gearSound = gearSound;
        gearManager.animationName = animationNames[1];
        // Example: an animationTimes[1] of 2 seconds gives speed 0.5; a time of 0 gives infinity.
        gearManager.speed = (float)(1.0 / animationTimes[1]);

        // create reverse manager
        ReverseManager reverseManager = aircraft.AddComponent<ReverseManager>();
        AudioSource reverseSound = aircraft.AddComponent<AudioSource>();
        reverseSound.clip = (AudioClip)Resources.Load("AircraftCreator/Sounds/ReverseSound");
        reverseSound.playOnAwake = false;
        reverseSound.loop = true;

        reverseManager.reverseSound = reverseSound;
        reverseManager.animationName = animationNames[2];
        reverseManager.speed = (float)(1.0 / animationTimes[2]);

        // wings
        WingManager wingManager = aircraft.AddComponent<WingManager>();
        wingManager.animationName = animationNames[3];

        getChildByName(ANY_OBJECT);
        for (int i = 0; i < childs.Count; i++)
        {
            GameObject temp = (GameObject)childs[i];
            // Wheel-named objects without "[" in their name spin through RotatingWheels, which
            // reads TGPlaneControl from the prefab; bracketed names are skipped here and for glass
            // and chrome.
            if ((temp.name.IndexOf(BuilderVARIABLES.WHEEL) >= 0 && temp.name.IndexOf("[") < 0) || (temp.name.IndexOf(BuilderVARIABLES.WHEEL_red) >= 0 && temp.name.IndexOf("[") < 0))
            {
                RotatingWheels wheel = temp.AddComponent<RotatingWheels>();
                wheel.planeControl = p;
                wheel.aircraft = aircraft;
                creator.addToRotatingWheels(wheel.gameObject);
            }

            if (temp.name.IndexOf(BuilderVARIABLES.GLASS) >= 0 && temp.name.IndexOf("[") < 0)
                creator.addToGlass(temp);
            
            if (temp.name.IndexOf(BuilderVARIABLES.CROMO) >= 0 && temp.name.IndexOf("[") < 0)
                creator.addToCromo(temp);
        }

        controller.animationNames = animationNames;
        controller.animationTimes = animationTimes;
    }

    /// <summary>
    /// Collects the numbered parts for a name pattern and removes their mesh components, returning
    /// an empty array when index 0 is missing.
    /// </summary>
    private GameObject[] getControlSurfaces(string name)
    {
        bool cancela = false;
        int i = 0;
        System.Collections.ArrayList list = new System.Collections.ArrayList();
        while (!cancela)
        {
            // Each "_X" in the pattern is replaced by the index, so "Part_X" is looked up as
            // "Part_0", "Part_1" and so on until one is missing. Because matching is by substring,
            // "Part_1" also matches "Part_10".
            string partname = name.Replace("_X", "_" + i);
            GameObject wing = getChildByName(partname);
            if (wing != null)
            {
                list.Add(wing);
                i++;
            }
            else
                cancela = true;

            // After 20 finds i reaches 20, so at most 20 parts are returned; a pattern with no
            // "_X" finds the same object on each pass and stops here.
            if (i == 20) // to ensure break any loop endless
                break;
        }

        GameObject[] wholeWing = new GameObject[list.Count];
        for (int j = 0; j < list.Count; j++)
        {
            wholeWing[j] = (GameObject)list[j];
            MeshRenderer renderer = wholeWing[j].GetComponent<MeshRenderer>();
            if (renderer != null)
                DestroyImmediate(renderer);
            MeshFilter meshfilter = wholeWing[j].GetComponent<MeshFilter>();
            if (meshfilter != null)
                DestroyImmediate(meshfilter);
        }

        return wholeWing;
    }

    /// <summary>
    /// Strips meshes and animation components from the base prefab while keeping the model's. The
    /// object found for the gravity-pivot name is detached with everything under it before the
    /// scan, then returned to its old parent.
    /// </summary>
    private void removeUnsusedUSIMFeatures()
    {
        GameObject pivotGravity = getChildByName(BuilderVARIABLES.PIVOT_CENTER_OF_GRAVITY);
        Transform t = pivotGravity.transform.parent;
        // With the pivot parentless, the list built below holds only what remains under this
        // object, so the model beneath the pivot keeps its renderers.
        pivotGravity.transform.parent = null;

        getChildByName(ANY_OBJECT);

        for (int i = 0; i < childs.Count; i++)
        {
            GameObject temp = (GameObject)childs[i];
            MeshFilter mf = temp.GetComponent<MeshFilter>();
            MeshRenderer mr = temp.GetComponent<MeshRenderer>();

            if (mf != null)
                DestroyImmediate(mf);
            if (mr != null)
                DestroyImmediate(mr);
        }

        // These searches run on the aircraft after the pivot is detached, so the model's Animator,
        // Animation and TGGearAnimation components survive.
        Animator[] animators = aircraft.GetComponentsInChildren<Animator>();
        for (int i = 0; i < animators.Length; i++)
        {
            DestroyImmediate(animators[i]);
        }
        Animation[] animations = aircraft.GetComponentsInChildren<Animation>();
        for (int i = 0; i < animations.Length; i++)
        {
            DestroyImmediate(animations[i]);
        }
        TGGearAnimation[] gearAnimations = aircraft.GetComponentsInChildren<TGGearAnimation>();
        for (int i = 0; i < gearAnimations.Length; i++)
        {
            DestroyImmediate(gearAnimations[i]);
        }

        // Assigning the parent keeps the world pose, so the pivot returns exactly where it was.
        pivotGravity.transform.parent = t;
    }

    /// <summary>
    /// Gathers every collider-named object under a new "COLLIDERS" child of the aircraft and clears
    /// its material. A previous material pass gave every renderer the aircraft material, including
    /// these.
    /// </summary>
    private void modelColiderRemoveMaterial()
    {
        getChildByName(ANY_OBJECT);

        GameObject pivotGameObject = new GameObject("COLLIDERS");
        pivotGameObject.transform.parent = aircraft.transform;
        pivotGameObject.transform.localPosition = Vector3.zero;
        pivotGameObject.transform.localEulerAngles = Vector3.zero;

        TGDestroyAircraft des = pivotGameObject.AddComponent<TGDestroyAircraft>();
        // The aircraft material is loaded as "<aircraftName>Mat" from the Texture folder and given
        // to TGDestroyAircraft.
        Material mat = (Material)Resources.Load("AircraftCreator/Texture/" + aircraftName + "Mat");
        des.aircraftMaterial = mat;

        for (int i = 0; i < childs.Count; i++)
        {
            GameObject temp = (GameObject)childs[i];
            // prepareModelCollider already removed brackets from these names, so the constant is
            // compared with its brackets removed as well.
            if (temp.name.IndexOf(removeChavesFromString(BuilderVARIABLES.AIRCRAFT_COLLIDER)) >= 0)
            {
                // Reparenting keeps world pose, so the colliders stay in place while moving under
                // the new parent.
                temp.transform.parent = pivotGameObject.transform;
                MeshRenderer renderer = temp.GetComponent<MeshRenderer>();
                if (renderer != null)
                {
                    renderer.sharedMaterials = new Material[1];
                    renderer.sharedMaterial = null;
                }
                else
                {
                    SkinnedMeshRenderer smr = temp.GetComponent<SkinnedMeshRenderer>();
                    if (smr != null)
                    {
                        smr.sharedMaterials = new Material[1];
                        smr.sharedMaterial = null;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns collider-named meshes into shadow-only, unlit shapes and removes the brackets from
    /// their names.
    /// </summary>
    private void prepareModelCollider()
    {
        getChildByName(ANY_OBJECT);

        for (int i = 0; i < childs.Count; i++)
        {
            GameObject temp = (GameObject)childs[i];
            if (temp.name.IndexOf(BuilderVARIABLES.AIRCRAFT_COLLIDER) >= 0)
            {
                // After the rename, later "[" checks and matches against the raw constant no
                // longer treat these objects as bracketed.
                temp.name = removeChavesFromName(temp);
                MeshRenderer renderer = temp.GetComponent<MeshRenderer>();
                if (renderer != null)
                {
                    renderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.ShadowsOnly;
                    renderer.receiveShadows = false;
                    renderer.useLightProbes = false;
                    renderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
                    renderer.materials = new Material[1];
                    renderer.material = null;
                }
                else
                {
                    SkinnedMeshRenderer smr = temp.GetComponent<SkinnedMeshRenderer>();
                    if (smr != null)
                    {
                        smr.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.ShadowsOnly;
                        smr.receiveShadows = false;
                        smr.useLightProbes = false;
                        smr.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
                        smr.materials = new Material[1];
                        smr.material = null;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Shifts the gravity pivot by the world Y and Z gap between the left main wheel and the base
    /// prefab's front wheel pivot. Translate defaults to Space.Self, so the shift follows the
    /// pivot's own axes.
    /// </summary>
    private void moveUSIMColliderAndAirplane()
    {
        GameObject directionalCenter = getChildByName(BuilderVARIABLES.WHEEL_MAIN_LEFT);
        GameObject frontWheelModel = getChildByName(BuilderVARIABLES.USIM_WHEEL_PIVOT_FRONT);

        float distz = directionalCenter.transform.position.z - frontWheelModel.transform.position.z;
        float disty = directionalCenter.transform.position.y - frontWheelModel.transform.position.y;

        GameObject pivotGravity = getChildByName(BuilderVARIABLES.PIVOT_CENTER_OF_GRAVITY);
        // Example: left wheel at y = 2, z = 5 and front pivot at y = 1, z = 1 give disty = 1 and
        // distz = 4, so the pivot moves by (0, -1, -4).
        pivotGravity.transform.Translate(0, -disty, -distz);
    }

    /// <summary>
    /// Replaces any active object that already has the aircraft's name, then instantiates the base
    /// prefab for the selected class under this object.
    /// </summary>
    public void createAircraft()
    {
        // GameObject.Find only sees active objects, so an inactive previous build stays in the
        // scene.
        GameObject oldAircraft = GameObject.Find(aircraftName);
        if (oldAircraft != null)
            DestroyImmediate(oldAircraft);

        aircraft = (GameObject)Instantiate(aircraftPadraoPrefabs[(int)this.aircraftPadraoSelected]);
        aircraft.name = aircraftName;

        initCleanOfGameObject(aircraft, this.gameObject);

        TGPlaneControl planeControl = aircraft.GetComponent<TGPlaneControl>();
        // Only the WW2 class is built as a tail-wheel aircraft.
        planeControl.isTailWheel = (this.aircraftPadraoSelected == AircraftBuilder.AircraftPadrao.WW2 ? true : false);

        // Every later step that registers parts goes through this creator, so this call must come
        // first.
        creator = aircraft.AddComponent<TGAircraftCreator>();
    }

    /// <summary>
    /// Moves the usim object to the model object's world position while keeping its rotation and
    /// its original parent.
    /// </summary>
    public void associateUSIMtoMODEL(string usim, string model)
    {
        GameObject usimRodaFrente = getChildByName(usim);
        GameObject modelRodaFrente = getChildByName(model);

        Transform temp = usimRodaFrente.transform.parent;

        usimRodaFrente.transform.parent = modelRodaFrente.transform;
        usimRodaFrente.transform.localPosition = Vector3.zero;

        usimRodaFrente.transform.parent = temp;
    }

    /// <summary>
    /// Rebuilds childs from this object's hierarchy on every call, then returns the first object
    /// whose lowercased name contains the lowercased name, or null.
    /// </summary>
    public GameObject getChildByName(string name)
    {
        populateChildList();
        for (int i = 0; i < childs.Count; i++)
        {
            GameObject temp = (GameObject)childs[i];
            if (temp.name.ToLower().IndexOf(name.ToLower()) >= 0)
            {
                return temp;
            }
        }
        // Misses are logged unless the name contains "_1" to "_5". Example: a missing "Part_0" is
        // logged and a missing "Part_2" is not, so the end of a numbered scan stays quiet up to
        // index 5.
        if (name != ANY_OBJECT)
        {
            bool missing = true;
            for (int i = 0; i < 5; i++)
            {
                if (name.IndexOf("_" + (i + 1)) >= 0)
                    missing = false;
            }

            if (missing)
                Debug.Log("3D issue " + aircraftName + ": missing " + name);
        }
        return null;
    }

    /// <summary>
    /// Uses childs from the last refresh, which ran in setAircraftInfo; example: "CAMERAS(Clone)"
    /// becomes "CAMERAS". The check is case-insensitive, but only the exact "(Clone)" text is
    /// removed.
    /// </summary>
    private void removeCloneWord()
    {
        for (int i = 0; i < childs.Count; i++)
        {
            GameObject temp = (GameObject)childs[i];
            if (temp.name.ToLower().IndexOf("(clone)") >= 0)
            {
                temp.name = temp.name.Replace("(Clone)", string.Empty);
            }
        }
    }

    private void createWheel()
    {
    }

    /// <summary>
    /// Puts the parent of pivotToMove under pivotBase, centred on it with its height lowered by
    /// pivotMove's local Y, then restores the grandparent. It returns the vertical gap measured
    /// before the move.
    /// </summary>
    private float changePositionBasedOnPivot(string pivotToMove, string pivotBase)
    {
        float dist = 0;

        GameObject pivotMove = getChildByName(pivotToMove);
        GameObject pivotbase = getChildByName(pivotBase);

        Transform temp = pivotMove.transform.parent;
        Transform bkp = temp.transform.parent;

        // Reparenting keeps the world pose, so dist is measured from the unmoved position.
        temp.transform.parent = pivotbase.transform;
        dist = pivotbase.transform.position.y - temp.transform.position.y;

        temp.transform.localPosition = new Vector3(0, -pivotMove.transform.localPosition.y, 0);
        temp.transform.parent = bkp;

        return dist;
    }

    /// <summary>
    /// The previous list is cleared and replaced, so each lookup costs a full walk of the
    /// hierarchy.
    /// </summary>
    private void populateChildList()
    {
        if (childs != null)
        {
            childs.Clear();
            childs = null;
        }

        childs = new ArrayList();
        namesRecursivelly(this.gameObject.transform);
    }

    /// <summary>
    /// Pre-order walk: each child is added before its own children, so a parent always precedes its
    /// descendants and first-match lookups prefer higher objects.
    /// </summary>
    public void namesRecursivelly(Transform parent)
    {
        foreach (Transform childTransform in parent)
        {
            if (childTransform.childCount > 0)
            {
                childs.Add(childTransform.gameObject);
                namesRecursivelly(childTransform);
            }
            else
                childs.Add(childTransform.gameObject);
        }
    }

    /// <summary>
    /// Same walk over the model alone, needed because the model has not yet been attached under
    /// this object.
    /// </summary>
    private void populateChildPivotCenterOfGravityList()
    {
        if (childsToGravityCenter != null)
        {
            childsToGravityCenter.Clear();
            childsToGravityCenter = null;
        }

        childsToGravityCenter = new ArrayList();
        namesRecursivellyToAircraftModel(aircraftModel.transform);
    }

    public void namesRecursivellyToAircraftModel(Transform parent)
    {
        foreach (Transform childTransform in parent)
        {
            if (childTransform.childCount > 0)
            {
                childsToGravityCenter.Add(childTransform.gameObject);
                namesRecursivellyToAircraftModel(childTransform);
            }
            else
                childsToGravityCenter.Add(childTransform.gameObject);
        }
    }

    /// <summary>
    /// Instantiates the model and inserts its gravity pivot between the prefab's "_model" child and
    /// the model. It then sets renderers, collider meshes, materials, engines and cockpit, and
    /// removes flagged meshes.
    /// </summary>
    private void createModel()
    {
        // This local hides the field; it is the prefab's "_model" child, and the model instance
        // goes into the field below.
        GameObject aircraftModel = aircraft.transform.Find("_model").gameObject;

        // The instance starts at scene root, outside this object, which is why the pivot is
        // searched in a separate list.
        this.aircraftModel = (GameObject)Instantiate(modelo);

        populateChildPivotCenterOfGravityList();
        GameObject pivotCenter = null;
        for (int k = 0; k < childsToGravityCenter.Count; k++)
        {
            GameObject temp = (GameObject)childsToGravityCenter[k];
            if (temp.name.ToLower().IndexOf(BuilderVARIABLES.PIVOT_CENTER_OF_GRAVITY.ToLower()) >= 0)
            {
                pivotCenter = temp;
                break;
            }
        }
        // The pivot becomes the model's parent: it is detached, the model root goes under it with
        // world pose kept, and the pivot then sits at "_model"'s origin turned 180 degrees about
        // Y. If no pivot-named object exists, pivotCenter stays null and this throws.
        pivotCenter.transform.parent = null;
        this.aircraftModel.transform.parent = pivotCenter.transform;
        pivotCenter.transform.parent = aircraftModel.transform;
        pivotCenter.transform.localPosition = Vector3.zero;
        pivotCenter.transform.localEulerAngles = new Vector3(0f, 180f, 0f);

        // The order matters: collider names lose their brackets before materials are assigned, and
        // createCockpit replaces the aircraft material on cabin parts afterwards.
        this.configureMeshRenders();
        this.prepareModelCollider();
        this.assignMaterialToAllMeshRenders();
        this.assignMaterialToAllSkinnedMeshRenders();

        this.createEngine();
        this.createCockpit();

        this.deleteUnusefullMeshRender();
    }

    /// <summary>
    /// Turns off shadows and light probes on every mesh or skinned mesh whose name has no "[", and
    /// blends reflection probes. Bracketed collider objects keep their settings for
    /// prepareModelCollider.
    /// </summary>
    private void configureMeshRenders()
    {
        getChildByName(ANY_OBJECT);
        for (int i = 0; i < childs.Count; i++)
        {
            GameObject temp = (GameObject)childs[i];
            if (temp.name.IndexOf("[") < 0)
            {
                MeshRenderer meshRend = temp.GetComponent<MeshRenderer>();
                if (meshRend != null)
                {
                    meshRend.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                    meshRend.receiveShadows = false;
                    meshRend.useLightProbes = false;
                    meshRend.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.BlendProbes;
                }
                else
                {
                    SkinnedMeshRenderer sMeshRend = temp.GetComponent<SkinnedMeshRenderer>();
                    if (sMeshRend != null)
                    {
                        sMeshRend.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
                        sMeshRend.receiveShadows = false;
                        sMeshRend.useLightProbes = false;
                        sMeshRend.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.BlendProbes;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces the renderer's materials with a single slot holding mat, using MeshRenderer first
    /// and SkinnedMeshRenderer otherwise, and logs when the object has neither.
    /// </summary>
    private void setMaterialTo(GameObject obj, Material mat)
    {
        MeshRenderer meshRend = obj.GetComponent<MeshRenderer>();
        if (meshRend != null)
        {
            meshRend.materials = new Material[1];
            meshRend.material = mat;
        }
        else
        {
            SkinnedMeshRenderer sMeshRend = obj.GetComponent<SkinnedMeshRenderer>();
            if (sMeshRend != null)
            {
                sMeshRend.materials = new Material[1];
                sMeshRend.material = mat;
            }
            else
                Debug.Log("Nao encontrou mesh para " + obj.name);
        }
    }

    /// <summary>
    /// Registers cockpit and pilot names and materials, applies the cabin material, and builds
    /// instrument panels, the joystick and levers. Without both cabin objects it logs and returns
    /// after the first four assignments.
    /// </summary>
    private void createCockpit()
    {
        creator.cockpitTextureName = cockpitName;
        creator.materialCabine = materialCabine;

        creator.pilotTextureName = pilotName;
        creator.materialPilot = materialPilot;

        // Only searches when no earlier step has found the low-detail cabin.
        cabineLow = this.cabineLow == null ? getChildByName(BuilderVARIABLES.CABINE_LOW) : cabineLow;
        if (cabineLow == null)
        {
            Debug.Log("Impossivel criar cabine, nao tem o objeto: " + BuilderVARIABLES.CABINE_LOW);
            return;
        }

        if (cabine == null)
        {
            for (int i = 0; i < childs.Count; i++)
            {
                GameObject temp = (GameObject)childs[i];

                if (temp.name.Trim().Equals(BuilderVARIABLES.CABINE))
                    cabine = temp;
            }
        }

        if (cabine == null)
        {
            Debug.Log("Impossivel criar cabine, nao tem o objeto: " + BuilderVARIABLES.CABINE);
            return;
        }

        // associate material to cabine
        setMaterialTo(cabine, materialCabine);

        // GetComponentsInChildren also includes the cabin's own renderer, so it and every active
        // child get the cabin material.
        MeshRenderer[] smCabin = cabine.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < smCabin.Length; i++)
            smCabin[i].material = materialCabine;
        SkinnedMeshRenderer[] smsCabin = cabine.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < smsCabin.Length; i++)
            smsCabin[i].material = materialCabine;

        creator.cabineLow = cabineLow;
        setMaterialTo(cabineLow, materialCabine);

        for (int i = 0; i < childs.Count; i++)
        {
            GameObject temp = (GameObject)childs[i];
            Transform parent = temp.transform.parent;

            bool work = false;
            if (parent != null)
                work = parent.gameObject.name.IndexOf(BuilderVARIABLES.CABINE) >= 0 || parent.gameObject.name.IndexOf(BuilderVARIABLES.CABINE_LOW) >= 0 ? true : false;

            work = true; // all obj that are named SOME should be parsed
            if (work)
            {
                // Instrument objects are recognised by substring of their name; the plain compass
                // test excludes names that also contain the mini-compass constant.
                bool workBoeingAltSpeed = temp.name.IndexOf(BuilderVARIABLES.BOEING_ALT_SPEED) >= 0;
                bool workBoeingCompass = temp.name.IndexOf(BuilderVARIABLES.BOEING_COMPASS) >= 0;
                bool workBoeingDigital = temp.name.IndexOf(BuilderVARIABLES.BOEING_DIGITAL) >= 0;
                bool workBoeingEngine = temp.name.IndexOf(BuilderVARIABLES.BOEING_ENGINE) >= 0;
                bool workBoeingRadio = temp.name.IndexOf(BuilderVARIABLES.BOEING_RADIO) >= 0;

                bool workCSAAltimeter = temp.name.IndexOf(BuilderVARIABLES.CSA_ALTIMETER) >= 0;
                bool workCSACompass = temp.name.IndexOf(BuilderVARIABLES.CSA_COMPASS) >= 0 && temp.name.IndexOf(BuilderVARIABLES.CSA_COMPASS_MINI) < 0;
                bool workCSACompassMini = temp.name.IndexOf(BuilderVARIABLES.CSA_COMPASS_MINI) >= 0;
                bool workCSAVertical = temp.name.IndexOf(BuilderVARIABLES.CSA_VERTICAL) >= 0;
                bool workCSAInc = temp.name.IndexOf(BuilderVARIABLES.CSA_INC) >= 0;
                bool workCSARoll = temp.name.IndexOf(BuilderVARIABLES.CSA_ROLL) >= 0;
                bool workCSASpeed = temp.name.IndexOf(BuilderVARIABLES.CSA_SPEED) >= 0;

                bool workLearjetAltSpeed = temp.name.IndexOf(BuilderVARIABLES.LEARJET_ALT_SPEED) >= 0;
                bool workLearjetEngine = temp.name.IndexOf(BuilderVARIABLES.LEARJET_GPS_ENGINE) >= 0;

                bool worked = workBoeingAltSpeed || workBoeingCompass || workBoeingDigital
                    || workBoeingEngine || workBoeingRadio
                    || workCSAAltimeter || workCSACompass || workCSACompassMini || workCSAVertical
                    || workCSAInc || workCSARoll || workCSASpeed
                    || workLearjetAltSpeed || workLearjetEngine;
                if (worked)
                {
                    // Registered panels lose their brackets after registration.
                    creator.addToCockpitPainel(temp);
                    removeChavesFromName(temp);
                }
            }
        }

        for (int i = 0; i < childs.Count; i++)
        {
            GameObject temp = (GameObject)childs[i];
            Transform parent = temp.transform.parent;

            bool work = false;
            if (parent != null)
                work = parent.gameObject.name.IndexOf(BuilderVARIABLES.CABINE) >= 0 || parent.gameObject.name.IndexOf(BuilderVARIABLES.CABINE_LOW) >= 0 ? true : false;

            work = true; // all obj that are named SOME should be parsed
            if (work)
            {
                // A joystick base gets a JoystickCockpit, and its stick is the first direct child
                // whose name contains the turn constant; a missing stick is logged and left
                // unassigned.
                if (temp.name.IndexOf(BuilderVARIABLES.JOYSTICK_BASE) >= 0)
                {
                    JoystickCockpit joy = temp.AddComponent<JoystickCockpit>();

                    GameObject joystickCockpitTurn = null;
                    int len = temp.transform.childCount;
                    for (int j = 0; j < len; j++)
                    {
                        GameObject child = temp.transform.GetChild(j).gameObject;
                        if (child.name.IndexOf(BuilderVARIABLES.JOYSTICK_TURN) >= 0)
                        {
                            joystickCockpitTurn = child;
                            break;
                        }
                    }
                    joy.joystickBase = temp;
                    if (joystickCockpitTurn == null)
                    {
                        Debug.Log("NAO ENCONTRADO o JOYSTICK_TURN NO MANCHE DO COCKPIT");
                    }
                    else
                    {
                        joy.joystickTurn = joystickCockpitTurn;
                    }
                    joy.JOYSTICK_TYPE = cockpitType;
                    temp.name = removeChavesFromName(temp);
                    if (joystickCockpitTurn != null)
                        joystickCockpitTurn.name = removeChavesFromName(joystickCockpitTurn);

                    // For the Cessna type, a temporary BoxCollider, which fits the mesh bounds
                    // when added, gives travel as a quarter of its height. Example: a height of
                    // 0.8 gives maxBase 0.2. The collider is then destroyed.
                    if (joy.JOYSTICK_TYPE == JoystickCockpit.JOYSTICK_CESSNA)
                    {
                        Transform bkp = joy.transform.parent;
                        joy.transform.parent = null;
                        BoxCollider boxCol = joy.gameObject.AddComponent<BoxCollider>();
                        joy.maxBase = boxCol.size.y / 4;
                        joy.transform.parent = bkp;

                        Object.DestroyImmediate(boxCol);
                    }
                }

                // Each keyword adds its own lever component; a name with several keywords gets
                // each one, and only the last one added receives cockpitType and aircraft below.
                LeverCockpit lever = null;
                if (temp.name.IndexOf(BuilderVARIABLES.LEVER_THROTTLE) >= 0)
                {
                    // Default travel is 45; for the Cessna type it becomes the height of a
                    // temporary fitted box, moving along local Y.
                    lever = temp.AddComponent<LEVERThrottle>();
                    lever.maxLever = 45;

                    if (cockpitType == JoystickCockpit.JOYSTICK_CESSNA)
                    {
                        BoxCollider boxCol = temp.AddComponent<BoxCollider>();
                        lever.maxLever = boxCol.size.y;
                        lever.axisTranslate = new Vector3(0, 1, 0);

                        Object.DestroyImmediate(boxCol);
                    }
                }
                if (temp.name.IndexOf(BuilderVARIABLES.LEVER_SPEED_BREAK) >= 0)
                {
                    lever = temp.AddComponent<LEVERSpeedBreak>();
                    lever.maxLever = -25;
                }
                if (temp.name.IndexOf(BuilderVARIABLES.LEVER_FLAP) >= 0)
                {
                    lever = temp.AddComponent<LEVERFlap>();
                    lever.maxLever = -40;

                    if (cockpitType == JoystickCockpit.JOYSTICK_CESSNA)
                    {
                        Transform bkp = lever.transform.parent;
                        lever.transform.parent = null;
                        BoxCollider boxCol = lever.gameObject.AddComponent<BoxCollider>();
                        // Example: a fitted height of 0.5 gives a Cessna flap travel of 15 along
                        // local Z, replacing the default -40.
                        lever.maxLever = boxCol.size.y * 30;
                        lever.axisTranslate = new Vector3(0, 0, 1);
                        lever.transform.parent = bkp;

                        Object.DestroyImmediate(boxCol);
                    }
                }
                if (temp.name.IndexOf(BuilderVARIABLES.LEVER_GEAR) >= 0)
                {
                    lever = temp.AddComponent<LEVERGear>();
                    lever.maxLever = 90;
                }

                if (lever != null)
                {
                    lever.cockpitType = cockpitType;
                    lever.aircraft = aircraft;
                    temp.name = removeChavesFromName(temp);
                }
            }
        }
    }

    /// <summary>
    /// Removes both bracket characters from the object's name in place and returns the new name.
    /// </summary>
    private string removeChavesFromName(GameObject obj)
    {
        obj.name = obj.name.Replace(@"[", string.Empty);
        obj.name = obj.name.Replace(@"]", string.Empty);
        return obj.name;
    }

    private string removeChavesFromString(string origin)
    {
        origin = origin.Replace(@"[", string.Empty);
        origin = origin.Replace(@"]", string.Empty);
        return origin;
    }

    /// <summary>
    /// Left and right engines are found by numbered pattern, just as control surfaces are, but keep
    /// their meshes.
    /// </summary>
    private void createEngine()
    {
        GameObject[] leftEngines = getEngines(BuilderVARIABLES.ENGINE_LEFT);
        GameObject[] rightEngines = getEngines(BuilderVARIABLES.ENGINE_RIGHT);

        engineTurbineCreation(leftEngines);
        engineTurbineCreation(rightEngines);
    }

    /// <summary>
    /// Each engine gets a copy of itself, children included, as a child named "Engine" at its own
    /// origin; the copy is what the creator registers.
    /// </summary>
    private void engineTurbineCreation(GameObject[] engines)
    {
        if (engines == null || engines.Length == 0)
            return;

        for (int i = 0; i < engines.Length; i++)
        {
            creator.engineTypeSelected = engineTypeSelected;

            GameObject partCompressor = (GameObject)Instantiate(engines[i]);
            partCompressor.transform.parent = engines[i].transform;
            partCompressor.transform.localPosition = Vector3.zero;
            partCompressor.transform.localEulerAngles = Vector3.zero;
            partCompressor.name = "Engine";

            creator.addToEngines(partCompressor.gameObject);
        }
    }

    /// <summary>
    /// Same numbered scan and 20-item cap as getControlSurfaces, without removing any components.
    /// </summary>
    private GameObject[] getEngines(string name)
    {
        bool cancela = false;
        int i = 0;
        System.Collections.ArrayList list = new System.Collections.ArrayList();
        while (!cancela)
        {
            string partname = name.Replace("_X", "_" + i);
            GameObject wing = getChildByName(partname);
            if (wing != null)
            {
                list.Add(wing);
                i++;
            }
            else
                cancela = true;

            if (i == 20) // to ensure break any loop endless
                break;
        }
        GameObject[] wholeWing = new GameObject[list.Count];
        for (int j = 0; j < list.Count; j++)
        {
            wholeWing[j] = (GameObject)list[j];
        }

        return wholeWing;
    }

    /// <summary>
    /// Parents obj under father and resets its local position and rotation, so it takes father's
    /// origin and orientation.
    /// </summary>
    public GameObject initCleanOfGameObject(GameObject obj, GameObject father)
    {
        obj.transform.parent = father.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localRotation = Quaternion.identity;
        return obj;
    }

    /// <summary>
    /// Gives every skinned mesh under this object the single shared material
    /// "&lt;aircraftName&gt;Mat" and registers each one with the creator.
    /// </summary>
    private void assignMaterialToAllSkinnedMeshRenders()
    {
        SkinnedMeshRenderer s = this.gameObject.GetComponent<SkinnedMeshRenderer>();
        ArrayList list = new ArrayList();
        if (s != null)
            list.Add(s);
        // GetComponentsInChildren also returns a component on this object itself and skips
        // inactive children.
        SkinnedMeshRenderer[] allSkinned = this.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
        for (int i = 0; i < allSkinned.Length; i++)
            list.Add(allSkinned[i]);

        Material newMat = (Material)Resources.Load("AircraftCreator/Texture/" + aircraftName + "Mat");

        for (int i = 0; i < list.Count; i++)
        {
            SkinnedMeshRenderer ss = (SkinnedMeshRenderer)list[i];
            ss.sharedMaterials = new Material[1];
            ss.sharedMaterial = newMat;
            creator.addToMeshAvioes(ss.gameObject);
        }
    }

    /// <summary>
    /// Same pass as the skinned version, for plain MeshRenderers, including collider meshes still
    /// under the model at this point.
    /// </summary>
    private void assignMaterialToAllMeshRenders()
    {
        MeshRenderer s = this.gameObject.GetComponent<MeshRenderer>();
        ArrayList list = new ArrayList();
        if (s != null)
            list.Add(s);
        MeshRenderer[] allSkinned = this.gameObject.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < allSkinned.Length; i++)
            list.Add(allSkinned[i]);

        Material newMat = (Material)Resources.Load("AircraftCreator/Texture/" + aircraftName + "Mat");

        for (int i = 0; i < list.Count; i++)
        {
            MeshRenderer ss = (MeshRenderer)list[i];
            ss.sharedMaterials = new Material[1];
            ss.sharedMaterial = newMat;
            creator.addToMeshAvioes(ss.gameObject);
        }
    }

    /// <summary>
    /// Removes MeshRenderer and MeshFilter from objects whose name contains the removal constant,
    /// except names containing "painel"; the list allows more removal names, but holds one.
    /// </summary>
    private void deleteUnusefullMeshRender()
    {
        ArrayList rem = new ArrayList();
        rem.Add(BuilderVARIABLES.MESH_REMOVE);

        MeshRenderer s = this.gameObject.GetComponent<MeshRenderer>();
        ArrayList list = new ArrayList();
        if (s != null)
            list.Add(s);
        MeshRenderer[] allSkinned = this.gameObject.GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < allSkinned.Length; i++)
            list.Add(allSkinned[i]);

        for (int i = 0; i < list.Count; i++)
        {
            MeshRenderer ss = (MeshRenderer)list[i];
            for (int k = 0; k < rem.Count; k++)
            {
                string rr = (string)rem[k];
                if (ss.gameObject.name.ToLower().IndexOf(rr.ToLower()) >= 0 && ss.gameObject.name.ToLower().IndexOf("painel".ToLower()) < 0)
                {
                    MeshFilter filter = ss.gameObject.GetComponent<MeshFilter>();
                    if (filter != null)
                        DestroyImmediate(filter);

                    DestroyImmediate(ss);
                }
            }
        }
    }
}
