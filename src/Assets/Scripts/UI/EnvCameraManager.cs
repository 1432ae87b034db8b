/*
 * Keeps the scene's EnvCameras and sets them up for the watched car and the road direction. Each
 * frame it drives their Update and picks the next camera in sequence whose in-range flag is on. A
 * change of choice calls onNeedFlash; the handler Start installs asks the race UI to flash,
 * passing SwitchEnvCamera as the callback. SwitchCamera then turns off every environment camera
 * and enables the chosen one, or brings back the car camera. currentCameraIndex remembers the last
 * choice, so cameras advance one at a time, upward or, on reversed roads, downward, with
 * wraparound.
 */
using UnityEngine;

[ExecuteInEditMode]
public class EnvCameraManager : MonoBehaviour
{
    public EnvCamera[] envCameras;

    private EnvCamera currentEnvCamera;
    private UIEventListener.VoidDelegate onNeedFlash;
    private bool isReverse;
    /// <summary>
    /// -1 makes id 0 the first match going forward; Setup uses envCameras.Length on reversed roads
    /// so the last id matches first.
    /// </summary>
    private int currentCameraIndex = -1;

    /// <summary>
    /// 镜头切换开始方法
    /// </summary>
    /// <param name="go">Go.</param>
    private void SwitchEnvCamera(GameObject go)
    {
        this.SwitchCamera();
    }

    public void NeedSwitchEnvCamera(GameObject go)
    {
        // The switch is not made here; SwitchEnvCamera is passed to FlashScreen as its callback.
        RaceManager.instance.raceUI.FlashScreen(SwitchEnvCamera);
    }

    private void Start()
    {
        // Stored before Setup, because each camera's Setup reads it back from RaceGhostManager.
        RaceGhostManager.envCameraManager = this;

        // In normal races Setup is not called from here.
        if (!RaceManager.IsNormal)
        {
            Setup(RaceManager.instance.racer, NeedSwitchEnvCamera);
        }

    }

    /// <summary>
    /// Setup the specified watchcar and hdlr.镜头管理器载入初始化
    /// </summary>
    public void Setup(WMCar watchcar, UIEventListener.VoidDelegate hdlr) {
        if (envCameras != null) {
            isReverse = RaceManager.levelConfig.direction == RaceConst.RoadDirection.Reverse;

            currentCameraIndex = isReverse ? envCameras.Length : -1;

            currentEnvCamera = null;

            onNeedFlash = hdlr;
            for (int i = 0; i < envCameras.Length; i++) {
                if (envCameras[i]) {
                    envCameras[i].Setup(null, watchcar);
                    // CameraId equals the array index, which GetFixEnvCamera's sequence test
                    // depends on.
                    envCameras[i].CameraId = i;
                    envCameras[i].SetReverse = isReverse;
                }
            }

        }
    }

    /// <summary>
    /// Returns the first camera, in array order, whose id is one step past currentCameraIndex in
    /// the road direction and whose flag is on, and records its index. The search wraps from the
    /// last id to 0 going forward, or from 0 to the last id going backward. Going forward from
    /// index 2, only id 3 can match; if id 3 is out of range the result is null, even when id 5 is
    /// in range.
    /// </summary>
    private EnvCamera GetFixEnvCamera()
    {
        if (envCameras == null)
        {
            return null;
        }

        int searchDir = isReverse ? -1 : 1;
        for(int i= 0; i < envCameras.Length; i++)
        {
            if (!envCameras[i])
            {
                continue;
            }

            if (searchDir == 1 && currentCameraIndex == envCameras.Length-1 && envCameras[i].CameraId == 0 && envCameras[i].Enable)
            {
                currentCameraIndex = i;
                return envCameras[i];
            }

            if (searchDir == -1 && currentCameraIndex == 0 && envCameras[i].CameraId == envCameras.Length - 1 && envCameras[i].Enable)
            {
                currentCameraIndex = i;
                return envCameras[i];
            }

            if (envCameras[i].CameraId - currentCameraIndex == searchDir && envCameras[i].Enable)
            {
                currentCameraIndex = i;
                return envCameras[i];
            }

        }

        return null;

    }

    /// <summary>
    /// Gets the current camera.获取当前摄像头
    /// </summary>
    /// <returns>The current camera.</returns>
    public CarCamera GetCurrentCamera() {
        // Falls back to the race's car camera while no environment camera is chosen.
        if (this.currentEnvCamera != null) {
            return this.currentEnvCamera;
        }
        return RaceManager.instance.carCamera;
    }

    public int GetCurrentCameraId()
    {
        if (this.currentEnvCamera != null)
        {
            return this.currentEnvCamera.CameraId;
        }
        return -1;
    }

    public int GetCameraNums()
    {
        if (envCameras == null)
        {
            return 0;
        }
        return envCameras.Length;
    }

    /// <summary>
    /// Switchs the camera触发镜头切换
    /// </summary>
    public void SwitchCamera() {
        // Setting Enable false also restores each camera's priewType and turns its Camera off
        // before the chosen camera is enabled.
        for (int i = 0; i < envCameras.Length; i++) {
            if (envCameras[i]) {
                envCameras[i].Enable = false;
            }
        }

        if (this.currentEnvCamera != null) {
            RaceManager.instance.carCamera.gameObject.SetActive(false);
            this.currentEnvCamera.Enable = true;
        }
        else {
            RaceManager.instance.carCamera.gameObject.SetActive(true);
            RaceManager.instance.carCamera.Reset();
        }
    }


    public void Reset() {
        for (int i = 0; i < envCameras.Length; i++) {
            // Resets hover state only on cameras whose car is in range.
            if (envCameras[i] && envCameras[i].Enable) {
                envCameras[i].Reset();
            }
        }
    }

    public void Restart() {
        // currentCameraIndex is kept, so the sequence continues from the last camera used.
        this.currentEnvCamera = null;
    }

    public void Update() {

        if (RaceManager.instance.status != RaceStatus.Racing && RaceManager.instance.status != RaceStatus.StopAfterGamePB)
            return;

        // Camera Updates run first so the in-range flags are fresh for the search.
        for (int i = 0; i < envCameras.Length; i++) {
            if (envCameras[i]) {
                envCameras[i].Update();
            }
        }

        EnvCamera fixEnvCamera = GetFixEnvCamera();

        bool needFlash = false;

        if (fixEnvCamera != null)
        {
            if (currentEnvCamera == null)
            {
                currentEnvCamera = fixEnvCamera;
                needFlash = true;
            }
            else if (currentEnvCamera != null && currentEnvCamera.CameraId != fixEnvCamera.CameraId)
            {
                currentEnvCamera = fixEnvCamera;
                needFlash = true;
            }
        }
        else if (currentEnvCamera != null && !currentEnvCamera.Enable)
        {
            currentEnvCamera = null;
            needFlash = true;
        }

        if (needFlash && onNeedFlash != null)
        {
            onNeedFlash(null);
        }



    }

    public void Editor_InitializeFromInspector()
    {
        // Sorts child cameras numerically by the text after the first three characters of their
        // names, so suffixes 10, 2 and 7 become 2, 7, 10. A name shorter than three characters, or
        // a non-numeric rest, makes Substring or int.Parse throw.
        envCameras = GetComponentsInChildren<EnvCamera>();
        for (int i = 0; i < envCameras.Length; i++)
        {
            for (int j = i; j < envCameras.Length; j++)
            {
                string name_i = envCameras[i].name.Substring(3);
                string name_j = envCameras[j].name.Substring(3);

                if (int.Parse(name_i) > int.Parse(name_j))
                {
                    EnvCamera tmp = envCameras[i];
                    envCameras[i] = envCameras[j];
                    envCameras[j] = tmp;
                }
            }
        }
    }
}
