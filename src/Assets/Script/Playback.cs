/*
 * Records a race frame by frame into a binary file under the persistent data path, and reads it
 * back for ghost playback. When recording, Init runs first and UpdateRecode is called every frame:
 * the first sampled frame writes a header (track, direction, laps, per-car entries), later frames
 * gather in a 1 MiB buffer that is appended to the file when nearly full, and WriteRecodeEnd
 * flushes, appends an END marker and patches lap times into the header. When reading,
 * ReadRecodeHead checks the header and marker and returns car and lap data, then ReadRecodeBody is
 * called repeatedly with the playback time and returns the matching frame, streaming the body in
 * windows. Recording and reading share the _data buffer and cursor fields, and Init or PlayReset
 * restarts either. Multi-byte values use BitConverter in the platform's byte order.
 */
using UnityEngine;
using System.Collections;

public class Playback {
    /// <summary>
    /// Result codes of ReadRecodeHead and ReadRecodeBody; READ_ERROR_END stays in effect until
    /// PlayReset or Init clears readEnd.
    /// </summary>
    public enum ReadError {
        READ_ERROR_NONE = 0,
        READ_ERROR_FILE_NOT_EXITS,
        READ_ERROR_OUT_OF_MEMORY,
        READ_ERROR_NOT_COMPLETE,
        READ_ERROR_PARAMS,
        READ_ERROR_END,
        READ_ERROR_UNKNOW,
    };

    /// <summary>
    /// Cap on bytes appended to the file, 5 * 1024 * 1024; once sizeLimit reaches it the recording
    /// is deleted and stops.
    /// </summary>
    private const int FPS_BUFFER_LIMIT_LENGTH = 5242880;

    /// <summary>
    /// Offset of the lap-time slots in the header: car count (1) + track GID (4) + direction (1) +
    /// laps (1) = 7.
    /// </summary>
    private const int FPS_BUFFER_HEAD_TIMES_OFFSET = 1 + 2 + 4;
    /// <summary>
    /// The 7 bytes plus three float lap-time slots make 19; per-car entries start at this offset.
    /// </summary>
    private const int FPS_BUFFER_HEAD_LENGTH = FPS_BUFFER_HEAD_TIMES_OFFSET + 4 + 4 + 4;//头信息长度;
    /// <summary>
    /// Per-car header entry: car GID int, paint int, top speed float and a 50-byte UTF-16 name, 62
    /// bytes; a 4-car header is 19 + 4 * 62 = 267 bytes.
    /// </summary>
    private const int FPS_BUFFER_EACH_HEAD_LENGTH = 4 + 4 + 4 + 50;//人头信息固定长度;
    private const int FPS_BUFFER_EACH_NAME_LENGTH = 50;
    /// <summary>
    /// Largest per-car record in a frame: flag byte, position, rotation, drift-angle ushort and
    /// steer byte, 28 bytes; hidden cars use only the first 13.
    /// </summary>
    private const int FPS_BUFFER_BODY_LENGTH = 1 + 12 + 12 + 2 + 1;
    /// <summary>
    /// Frame bytes outside car records: 4-byte time plus the hero's extras (three progress bytes,
    /// speed ushort, nitro byte), so a frame is at most 10 + carCount * 28 bytes, 122 for 4 cars.
    /// </summary>
    private const int FPS_BUFFER_BODY_HEAD_LENGTH = 4 + 2 + 1 + 1 + 1 + 1;
    /// <summary>
    /// "END" in UTF-16 takes 6 bytes and is zero-padded to 10.
    /// </summary>
    private const int FPS_BUFFER_END_LENGTH = 10;

    private const string PLAYBACK_RECODE_FILE_END = "END";

    /// <summary>
    /// Size of the write buffer and of each read window, 1 MiB.
    /// </summary>
    private const int FPS_MAX_LENGTH = 1024 * 1024;

    /// <summary>
    /// Seconds between recorded frames; UpdateRecode samples at most once per interval unless
    /// forced.
    /// </summary>
    public float fpsDeltaTime = 0.03f;

    private string PLAYBACK_RECODE_FILE_NAME = "recode.bin";
    /// <summary>
    /// Shared by recording and reading; writing a header deletes any earlier file at this path.
    /// </summary>
    public static string Filepath = Application.persistentDataPath + "/recode.bin";
    public static string UploadPath = Application.persistentDataPath + "/recode.z7";

    /// <summary>
    /// Reused as the write buffer while recording, as scratch in ReadRecodeHead and as the current
    /// read window in ReadRecodeBody.
    /// </summary>
    private byte[] _data = null;
    private int fpsCountTotal = 0;
    /// <summary>
    /// Write cursor into _data; bytes before it have not yet reached the file.
    /// </summary>
    private int fpsBufferUsed = 0;
    private float fpsDeltaTimeCount = 0;

    private WMCar[] wmcar = null;
    private RaceGhostManager raceManager = null;

    /// <summary>
    /// Body bytes spanned by earlier read windows; with searchStart, the read cursor inside the
    /// current window, a frame's file offset is header length + regionTotal + searchStart.
    /// </summary>
    private int regionTotal = 0;
    private int searchStart = 0;
    /// <summary>
    /// Bytes appended by WriteFile during this recording, header included.
    /// </summary>
    private int sizeLimit = 0;
    private bool writeEnd = false;
    private bool firstRead = true;
    private bool readEnd = false;
    /// <summary>
    /// Last frame handed out by ReadRecodeBody and the window offset just after it, used to return
    /// that frame again while the requested time is still before the next one.
    /// </summary>
    private ArrayList prewList = null;
    private int prewFpsIndex = 0;

    private Vector3 tempVector = Vector3.zero;
    /// <summary>
    /// Track distance from the player beyond which an AI car is stored as hidden, with only its
    /// flag and position.
    /// </summary>
    public float carHideDistance = 100f;

    /// <summary>
    /// Resets every cursor and flag for a new recording or playback and binds to the current race
    /// manager, which must be a RaceGhostManager; UpdateRecode does nothing while that binding is
    /// null.
    /// </summary>
    public void Init() {
        fpsCountTotal = 0;
        fpsBufferUsed = 0;
        fpsDeltaTimeCount = 0;
        searchStart = 0;
        regionTotal = 0;
        prewFpsIndex = 0;
        sizeLimit = 0;
        writeEnd = false;
        firstRead = true;
        readEnd = false;
        raceManager = (RaceGhostManager)RaceManager.instance;
    }

    public bool IsReadEnd() {
        return readEnd;
    }

    /// <summary>
    /// Packs used nitro pickups (eat time &lt;= 0) into one byte, pickup 0 in the top bit; indices
    /// 8 and up fold onto the same bits by i % 8. Example: times 0, 5, -1 set 0x80 and 0x20, giving
    /// 0xA0.
    /// </summary>
    private byte GetNitroState() {
        float[] values = raceManager.npm.GetEatTimes();
        byte v = 0;
        byte[] bits = new byte[8] { 0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01 };
        for (int i = 0; i < values.Length; ++i) {
            if (values[i] <= 0)//已经吃过氮气
            {
                if (i >= bits.Length)//高位
                {
                    v |= bits[i % bits.Length];//高位
                }
                else {
                    v |= bits[i];
                }
            }
        }
        return v;
    }

    /// <summary>
    /// Expands a packed nitro byte into eight 0/1 entries, top bit first, replacing the list
    /// contents; 0xA0 gives 1,0,1,0,0,0,0,0.
    /// </summary>
    private void ReadNitroState(byte v, ref ArrayList nitroList) {
        byte[] bits = new byte[8] { 0x80, 0x40, 0x20, 0x10, 0x08, 0x04, 0x02, 0x01 };
        if (nitroList != null && nitroList.Count > 0) {
            nitroList.Clear();
        }
        for (int i = 0; i < 8; ++i) {
            nitroList.Add((v & bits[i]) != 0 ? 1 : 0);//8个氧气共用1个字节的空间(1bit|氮气)
        }
    }

    /// <summary>
    /// Samples one frame each fpsDeltaTime into _data: the float race time, one record per car in
    /// carId order, then the hero's extras after the last record.
    /// </summary>
    public void UpdateRecode(bool force = false) {
        if (raceManager == null || RaceGhostManager.NeedPlayBack == false) {
            return;
        }

        // Once the file reaches the cap the partial recording is deleted and every later call
        // returns here; with _data null, WriteRecodeEnd then writes nothing.
        if (sizeLimit >= FPS_BUFFER_LIMIT_LENGTH) {
            this.DeleteRecodeFile();
            _data = null;
            return;
        }

        // After WriteRecodeEnd no more frames are added.
        if (writeEnd) {
            return;
        }

        fpsDeltaTimeCount += Time.deltaTime;
        if (fpsDeltaTimeCount < fpsDeltaTime && force == false) {
            return;
        }
        if (force) {
            fpsDeltaTimeCount = 0;
        }
        else {
            // Subtracting the interval instead of zeroing keeps the average rate: deltas 0.02 and
            // 0.02 sum to 0.04, a frame is taken and 0.01 carries over.
            fpsDeltaTimeCount -= fpsDeltaTime;
        }

        // The first sampled frame writes the header, allocating _data and deleting any previous
        // file; fpsBufferUsed stays 0, so body frames fill the buffer from its start.
        if (fpsCountTotal == 0) {
            WriteRecodeHead();
        }

        fpsCountTotal = fpsCountTotal + 1;
        if (_data == null) {
            return;
        }

        // Flush first if a worst-case frame could reach the buffer end, so no frame is split
        // between flushes.
        if (fpsBufferUsed + FPS_BUFFER_BODY_HEAD_LENGTH + wmcar.Length * FPS_BUFFER_BODY_LENGTH >= FPS_MAX_LENGTH) {
            WriteRecodeBody();
        }

        this.RecodeFloat(ref fpsBufferUsed, raceManager.racer.totalTime);
        int heroIndex = -1;
        // The outer index walks carIds 0..n-1 and the inner loop finds the car with each id, so
        // records follow carId order whatever the array order; an id no car holds gets no record.
        for (int i = 0; i < wmcar.Length; i++) {
            for (int j = 0; j < wmcar.Length; j++) {
                if (i == wmcar[j].carId) {
                    bool hide = false;
                    // Only AI cars can be hidden: those more than carHideDistance ahead of or
                    // behind the player's PassDistance.
                    if (wmcar[j].IsAutoDriver) {
                        float dist = wmcar[j].PassDistance - raceManager.racer.PassDistance;
                        if (Mathf.Abs(dist) > carHideDistance) {
                            hide = true;
                        }
                    }

                    // Flag byte: 0x80 visible, 0x40 player brake light, 0x20 camera radial blur,
                    // 0x10 drifting, low bits the current nitro effect, which ReadRecodeBody masks
                    // with 0x07.
                    byte v = 0x00;
                    if (hide == false) {
                        v |= 0x80;
                    }
                    if (!wmcar[j].IsAutoDriver && wmcar[j].IsBlackLightOn) {
                        v |= 0x40;
                    }
                    if (raceManager.carCamera.radialBlur.enabled) {
                        v |= 0x20;
                    }
                    if (wmcar[j].IsDrift) {
                        v |= 0x10;
                    }
                    v |= (byte)wmcar[j].currentEffectNitros;

                    this.RecodeByte(ref fpsBufferUsed, v);
                    this.RecodeVector(ref fpsBufferUsed, wmcar[j].carTransform.position);
                    // Hidden cars store only flag and position; ReadRecodeBody tests the 0x80 bit
                    // to know whether rotation, angle and steer follow.
                    if (hide == false) {
                        this.RecodeVector(ref fpsBufferUsed, wmcar[j].carTransform.eulerAngles);
                        // Drift angle is shifted by 90 and kept in hundredths: -30 becomes 6000
                        // and reads back as 6000 / 100 - 90 = -30.
                        this.Recodeushort(ref fpsBufferUsed, (ushort)((wmcar[j].BodyRotationAngle + 90) * 100));
                        this.RecodeByte(ref fpsBufferUsed, (byte)(wmcar[j].carSteer * 100));
                    }

                    // An AI car ends the search for this id; a player car also records its index
                    // for the extras below, so with several player cars the last one in carId
                    // order supplies them.
                    if (wmcar[j].IsAutoDriver) {
                        break;
                    }
                    heroIndex = j;
                    break;
                }
            }
        }
        // Hero extras: drift-nitro progress, stock-nitro cooldown and progress as hundredths in
        // one byte each, speed times 100 as a ushort (88.5 becomes 8850) and the packed nitro
        // byte; they follow the last car's record, which is where ReadRecodeBody reads them.
        if (heroIndex != -1) {
            this.RecodeByte(ref fpsBufferUsed, (byte)(((WMCar_Hero)wmcar[heroIndex]).driftNitro.GetProgress() * 100));
            this.RecodeByte(ref fpsBufferUsed, (byte)(((WMCar_Hero)wmcar[heroIndex]).stockNitro.GetCoolTimeProgress() * 100));
            this.RecodeByte(ref fpsBufferUsed, (byte)(((WMCar_Hero)wmcar[heroIndex]).stockNitro.GetProgress() * 100));
            this.Recodeushort(ref fpsBufferUsed, (ushort)(((WMCar_Hero)wmcar[heroIndex]).carSpeedKM * 100));
            byte v = GetNitroState();
            RecodeByte(ref fpsBufferUsed, v);
        }
    }

    /// <summary>
    /// Clears cursors and flags like Init but keeps the race manager and _data; firstRead makes the
    /// next ReadRecodeBody reload the file from the first frame.
    /// </summary>
    public void PlayReset() {
        this.fpsCountTotal = 0;
        this.fpsBufferUsed = 0;
        this.fpsDeltaTimeCount = 0;
        this.searchStart = 0;
        this.regionTotal = 0;
        this.sizeLimit = 0;
        this.prewFpsIndex = 0;
        this.writeEnd = false;
        this.firstRead = true;
        this.readEnd = false;
    }

    private float CapAngle(float angle) {
        if (angle < 0f) {
            do {
                angle += 360f;
            }
            while (angle < 0f);
        }
        else if (angle >= 360f) {
            do {
                angle -= 360f;
            }
            while (angle >= 360f);
        }
        return angle;
    }

    /// <summary>
    /// Writes x, y and z as three 4-byte floats, advancing index by 12; ReadVector reads them back
    /// in the same order, and the other Recode/Read pairs below mirror each other the same way.
    /// </summary>
    private void RecodeVector(ref int index, Vector3 v) {
        byte[] bytes = System.BitConverter.GetBytes(v.x);
        _data[index++] = bytes[0];
        _data[index++] = bytes[1];
        _data[index++] = bytes[2];
        _data[index++] = bytes[3];
        bytes = System.BitConverter.GetBytes(v.y);
        _data[index++] = bytes[0];
        _data[index++] = bytes[1];
        _data[index++] = bytes[2];
        _data[index++] = bytes[3];
        bytes = System.BitConverter.GetBytes(v.z);
        _data[index++] = bytes[0];
        _data[index++] = bytes[1];
        _data[index++] = bytes[2];
        _data[index++] = bytes[3];
    }

    private Vector3 ReadVector(ref int index) {
        Vector3 v = Vector3.zero;
        byte[] bytes = new byte[4];
        bytes[0] = _data[index++];
        bytes[1] = _data[index++];
        bytes[2] = _data[index++];
        bytes[3] = _data[index++];
        v.x = System.BitConverter.ToSingle(bytes, 0);
        bytes[0] = _data[index++];
        bytes[1] = _data[index++];
        bytes[2] = _data[index++];
        bytes[3] = _data[index++];
        v.y = System.BitConverter.ToSingle(bytes, 0);
        bytes[0] = _data[index++];
        bytes[1] = _data[index++];
        bytes[2] = _data[index++];
        bytes[3] = _data[index++];
        v.z = System.BitConverter.ToSingle(bytes, 0);
        return v;
    }

    private void Recodeushort(ref int index, ushort v) {
        byte[] bytes = System.BitConverter.GetBytes(v);
        _data[index++] = bytes[0];
        _data[index++] = bytes[1];
    }

    private ushort Readushort(ref int index) {
        byte[] bytes = new byte[2];
        bytes[0] = _data[index++];
        bytes[1] = _data[index++];
        return System.BitConverter.ToUInt16(bytes, 0);
    }

    private void RecodeFloat(ref int index, float v) {
        byte[] bytes = System.BitConverter.GetBytes(v);
        _data[index++] = bytes[0];
        _data[index++] = bytes[1];
        _data[index++] = bytes[2];
        _data[index++] = bytes[3];
    }

    private float ReadFloat(ref int index) {
        byte[] bytes = new byte[4];
        bytes[0] = _data[index++];
        bytes[1] = _data[index++];
        bytes[2] = _data[index++];
        bytes[3] = _data[index++];
        return System.BitConverter.ToSingle(bytes, 0);
    }

    private void RecodeByte(ref int index, byte v) {
        _data[index++] = v;
    }

    private byte ReadByte(ref int index) {
        return _data[index++];
    }

    private void RecodeInt32(ref int index, int v) {
        byte[] bytes = System.BitConverter.GetBytes(v);
        _data[index++] = bytes[0];
        _data[index++] = bytes[1];
        _data[index++] = bytes[2];
        _data[index++] = bytes[3];
    }

    private int ReadInt32(ref int index) {
        byte[] bytes = new byte[4];
        bytes[0] = _data[index++];
        bytes[1] = _data[index++];
        bytes[2] = _data[index++];
        bytes[3] = _data[index++];
        return System.BitConverter.ToInt32(bytes, 0);
    }

    /// <summary>
    /// Writes exactly count bytes of the UTF-16 text, cutting longer text and zero-filling the
    /// rest; 50 bytes hold at most 25 UTF-16 units.
    /// </summary>
    private void RecodeString(ref int index, string str, int count) {
        byte[] bytes = System.Text.Encoding.Unicode.GetBytes(str);
        for (int i = 0; i < count; ++i) {
            if (i < bytes.Length) {
                _data[index++] = bytes[i];
            }
            else {
                _data[index++] = 0;
            }
        }
    }

    /// <summary>
    /// Decodes count bytes as UTF-16; zero padding comes back as trailing '\0' characters in the
    /// string.
    /// </summary>
    private string ReadString(ref int index, int count) {
        byte[] bytes = new byte[count];
        for (int i = 0; i < count; ++i) {
            bytes[i] = _data[index++];
        }
        return System.Text.Encoding.Unicode.GetString(bytes);
    }

    /// <summary>
    /// Appends the first length bytes, creating the file if absent, and adds length to sizeLimit,
    /// which UpdateRecode compares with the size cap.
    /// </summary>
    private void WriteFile(string filepath, byte[] data, int length) {
        System.IO.FileInfo file = new System.IO.FileInfo(filepath);
        System.IO.Stream stream = null;
        if (file.Exists == false) {
            stream = file.Create();
        }
        else {
            stream = file.OpenWrite();
            stream.Seek(0, System.IO.SeekOrigin.End);
        }
        if (stream != null) {
            stream.Write(data, 0, length);
            stream.Flush();
            stream.Close();
            stream.Dispose();
            sizeLimit += length;
        }
    }

    private void DeleteRecodeFile() {
        if (System.IO.File.Exists(Filepath)) {
            System.IO.File.Delete(Filepath);
        }
    }

    /// <summary>
    /// Allocates the 1 MiB buffer, removes any old file and writes the header: car count, track
    /// GID, direction byte (1 unless reversed), lap count, three zero lap-time slots, then one
    /// 62-byte entry per car.
    /// </summary>
    private void WriteRecodeHead() {
        _data = null;
        _data = new byte[FPS_MAX_LENGTH];
        if (_data == null) {
            return;
        }

        this.DeleteRecodeFile();
        int index = 0;

        wmcar = raceManager.cars;
        this.RecodeByte(ref index, (byte)wmcar.Length);
        this.RecodeInt32(ref index, RaceManager.levelConfig.info.TrackInfo.GID);
        this.RecodeByte(ref index, (byte)((RaceManager.levelConfig.direction != RaceConst.RoadDirection.Reverse) ? 1 : 0));
        this.RecodeByte(ref index, (byte)RaceManager.levelConfig.circles);
        this.RecodeFloat(ref index, 0);
        this.RecodeFloat(ref index, 0);
        this.RecodeFloat(ref index, 0);
        for (int i = 0; i < wmcar.Length; ++i) {
            // Each entry is placed by carId while index only counts entries, so the header is 19 +
            // carCount * 62 bytes as the reader expects; carIds 0..n-1 fill exactly that space.
            int temp_index = wmcar[i].carId * FPS_BUFFER_EACH_HEAD_LENGTH + FPS_BUFFER_HEAD_LENGTH;
            this.RecodeInt32(ref temp_index, wmcar[i].carGid);
            this.RecodeInt32(ref temp_index, wmcar[i].carPaint);
            this.RecodeFloat(ref temp_index, wmcar[i].topSpeed);
            this.RecodeString(ref temp_index, wmcar[i].playerName, FPS_BUFFER_EACH_NAME_LENGTH);
            index += FPS_BUFFER_EACH_HEAD_LENGTH;
        }

        this.WriteFile(Filepath, _data, index);
    }

    /// <summary>
    /// Appends buffered frames and rewinds the cursor so the buffer is reused.
    /// </summary>
    private void WriteRecodeBody() {
        this.WriteFile(Filepath, _data, fpsBufferUsed);
        fpsBufferUsed = 0;
    }

    /// <summary>
    /// Finishes a recording: stops sampling, flushes pending frames, appends the END marker that
    /// ReadRecodeHead requires, then patches lap times into the header. Does nothing if no header
    /// was written or the recording was dropped at the cap.
    /// </summary>
    public void WriteRecodeEnd() {
        if (_data != null && RaceGhostManager.NeedPlayBack) {
            writeEnd = true;
            this.WriteRecodeBody();
            int index = 0;
            // The marker is staged at the start of _data, free after the flush above.
            this.RecodeString(ref index, PLAYBACK_RECODE_FILE_END, FPS_BUFFER_END_LENGTH);
            this.WriteFile(Filepath, _data, FPS_BUFFER_END_LENGTH);
            this.WriteTimeRecoder();
        }
    }

    /// <summary>
    /// Overwrites the zeroed lap-time slots at offset 7 with one float per lap from the racer's
    /// time records; OpenWrite on an existing file does not truncate, so the rest stays intact.
    /// </summary>
    private void WriteTimeRecoder() {
        int index = 0;
        for (int i = 0; i < RaceManager.levelConfig.circles; ++i) {
            this.RecodeFloat(ref index, raceManager.racer.timeRecords[i]);
        }
        System.IO.FileInfo file = new System.IO.FileInfo(Filepath);
        System.IO.Stream stream = null;
        if (file.Exists == false) {
            stream = file.Create();
        }
        else {
            stream = file.OpenWrite();
            stream.Seek(FPS_BUFFER_HEAD_TIMES_OFFSET, System.IO.SeekOrigin.Begin);
        }
        stream.Write(_data, 0, index);
        stream.Flush();
        stream.Close();
        stream.Dispose();
    }

    /// <summary>
    /// Needs a positive car count, a non-negative track GID, at least one lap and an END marker in
    /// the last 10 bytes, else READ_ERROR_NOT_COMPLETE; then reads each 62-byte car entry from
    /// offset 19. Lap times are appended to times, and READ_ERROR_PARAMS is returned when any other
    /// list is null.
    /// </summary>
    public ReadError ReadRecodeHead(ref int carNum, ref int dir, ref int roadGId, ref int circles,
        ref ArrayList times, ref ArrayList carGID, ref ArrayList paint, ref ArrayList name, ref ArrayList topSpeed) {
        if (carGID != null && paint != null && name != null && topSpeed != null) {
            carNum = 0;
            if (carGID.Count > 0) {
                carGID.Clear();
            }
            if (paint.Count > 0) {
                paint.Clear();
            }
            if (name.Count > 0) {
                name.Clear();
            }
            if (topSpeed.Count > 0) {
                topSpeed.Clear();
            }

            System.IO.FileInfo file = new System.IO.FileInfo(Filepath);
            if (file.Exists == false) {
                return ReadError.READ_ERROR_FILE_NOT_EXITS;
            }
            System.IO.Stream stream = file.OpenRead();
            if (stream == null) {
                return ReadError.READ_ERROR_UNKNOW;
            }

            int index = 0;
            _data = null;
            _data = new byte[FPS_BUFFER_HEAD_LENGTH];
            stream.Read(_data, 0, FPS_BUFFER_HEAD_LENGTH);
            carNum = this.ReadByte(ref index);
            if (carNum <= 0) {
                stream.Close();
                stream.Dispose();
                return ReadError.READ_ERROR_UNKNOW;
            }
            roadGId = this.ReadInt32(ref index);
            if (roadGId < 0) {
                stream.Close();
                stream.Dispose();
                return ReadError.READ_ERROR_UNKNOW;
            }
            dir = this.ReadByte(ref index);
            circles = this.ReadByte(ref index);
            if (circles <= 0) {
                stream.Close();
                stream.Dispose();
                return ReadError.READ_ERROR_UNKNOW;
            }
            for (int i = 0; i < circles; ++i) {
                float time = this.ReadFloat(ref index);
                times.Add(time);
            }

            _data = null;
            _data = new byte[FPS_BUFFER_HEAD_LENGTH];

            index = 0;
            // A recording cut off before WriteRecodeEnd has no marker here.
            stream.Seek(file.Length - FPS_BUFFER_END_LENGTH, System.IO.SeekOrigin.Begin);
            stream.Read(_data, 0, FPS_BUFFER_END_LENGTH);
            string end = this.ReadString(ref index, FPS_BUFFER_END_LENGTH);
            if (end.StartsWith(PLAYBACK_RECODE_FILE_END) == false) {
                stream.Close();
                stream.Dispose();
                return ReadError.READ_ERROR_NOT_COMPLETE;
            }

            _data = null;
            _data = new byte[carNum * FPS_BUFFER_EACH_HEAD_LENGTH];
            if (_data == null) {
                stream.Close();
                stream.Dispose();
                return ReadError.READ_ERROR_OUT_OF_MEMORY;
            }

            stream.Seek(FPS_BUFFER_HEAD_LENGTH, System.IO.SeekOrigin.Begin);
            stream.Read(_data, 0, carNum * FPS_BUFFER_EACH_HEAD_LENGTH);
            for (int i = 0; i < carNum; ++i) {
                index = i * FPS_BUFFER_EACH_HEAD_LENGTH;
                carGID.Add(this.ReadInt32(ref index));
                paint.Add(this.ReadInt32(ref index));
                topSpeed.Add(this.ReadFloat(ref index));
                name.Add(this.ReadString(ref index, FPS_BUFFER_EACH_NAME_LENGTH));
            }

            stream.Close();
            stream.Dispose();
            return ReadError.READ_ERROR_NONE;
        }
        return ReadError.READ_ERROR_PARAMS;
    }

    /// <summary>
    /// Reads a frame's leading 4-byte time, as ReadFloat does.
    /// </summary>
    private float GetCurrentTime(ref int start) {
        byte[] bytes = new byte[4];
        bytes[0] = _data[start++];
        bytes[1] = _data[start++];
        bytes[2] = _data[start++];
        bytes[3] = _data[start++];
        return System.BitConverter.ToSingle(bytes, 0);
    }

    /// <summary>
    /// Fills pbdata with one PBData per car, in carId order, for the frame matching time, keeping
    /// its place between calls so playback moves forward. The body lies between the header and the
    /// END marker and is loaded in windows of up to 1 MiB.
    /// </summary>
    public ReadError ReadRecodeBody(int carNum, float time, ref ArrayList pbdata, ref ArrayList nitroList, bool skip) {
        if (carNum > 0 && pbdata != null) {
            pbdata.Clear();
            if (readEnd) {
                return ReadError.READ_ERROR_END;
            }

            System.IO.FileInfo file = new System.IO.FileInfo(Filepath);
            if (file.Exists == false) {
                return ReadError.READ_ERROR_FILE_NOT_EXITS;
            }
            int length = FPS_MAX_LENGTH;
            // Worst-case frame size and header size; both must match what recording produced.
            int frameLimitLength = FPS_BUFFER_BODY_HEAD_LENGTH + carNum * FPS_BUFFER_BODY_LENGTH;
            int headLength = carNum * FPS_BUFFER_EACH_HEAD_LENGTH + FPS_BUFFER_HEAD_LENGTH;
            int seekStart = headLength + regionTotal;
            System.IO.Stream stream = null;
            // The first call loads a window at the start of the body.
            if (firstRead) {
                _data = null;
                searchStart = 0;
                regionTotal = 0;
                firstRead = false;

                stream = file.OpenRead();
                if (stream == null) {
                    return ReadError.READ_ERROR_UNKNOW;
                }
                stream.Seek(seekStart, System.IO.SeekOrigin.Begin);
                if (seekStart + length > file.Length - FPS_BUFFER_END_LENGTH) {
                    length = (int)(file.Length - FPS_BUFFER_END_LENGTH - seekStart);
                }
                _data = new byte[length];
                stream.Read(_data, 0, length);
            }
            // Reaching the END marker sets readEnd, and later calls return READ_ERROR_END at once.
            if (seekStart + searchStart >= file.Length - FPS_BUFFER_END_LENGTH) {
                readEnd = true;
                if (stream != null) {
                    stream.Close();
                    stream.Dispose();
                }
                return ReadError.READ_ERROR_END;
            }
            // When less than a worst-case frame is left in a window that is not the last, a new
            // window starts at the next unread frame so no frame is cut at a window edge. Example:
            // 4 cars give 122-byte frames, so at searchStart 1048500 of 1048576 the window is
            // reloaded from there.
            if (searchStart + frameLimitLength >= length && (seekStart + _data.Length) != file.Length - FPS_BUFFER_END_LENGTH) {
                seekStart = headLength + regionTotal + searchStart;
                regionTotal += searchStart;
                _data = null;
                searchStart = 0;
                prewFpsIndex = 0;

                stream = file.OpenRead();
                if (stream == null) {
                    return ReadError.READ_ERROR_UNKNOW;
                }
                stream.Seek(seekStart, System.IO.SeekOrigin.Begin);
                if (seekStart + length > file.Length - FPS_BUFFER_END_LENGTH) {
                    length = (int)(file.Length - FPS_BUFFER_END_LENGTH - seekStart);
                }
                _data = new byte[length];
                stream.Read(_data, 0, length);
            }
            if (_data == null) {
                stream.Close();
                stream.Dispose();
                return ReadError.READ_ERROR_OUT_OF_MEMORY;
            }

            // Frames may start anywhere in the last window, but elsewhere only before its final
            // frameLimitLength bytes, which keeps every read inside _data.
            int maxLength = ((seekStart + _data.Length) == (file.Length - FPS_BUFFER_END_LENGTH)) ?
                _data.Length : (_data.Length - frameLimitLength);

            int prewIndex = searchStart;
            while (searchStart < maxLength) {
                if (pbdata.Count > 0) {
                    pbdata.Clear();
                }

                // Hidden records hold only flag and position, and the hero extras are read only
                // for the last car when it is visible.
                float currentTime = this.GetCurrentTime(ref searchStart);
                for (int i = 0; i < carNum; ++i) {
                    PBData temp = new PBData();
                    byte v = this.ReadByte(ref searchStart);
                    temp.World = this.ReadVector(ref searchStart);
                    temp.Hide = ((v & 0x80) != 0) ? false : true;
                    if (temp.Hide == false) {
                        temp.CarBrake = ((v & 0x40) != 0) ? true : false;
                        temp.CarRadialBlur = ((v & 0x20) != 0) ? true : false;
                        temp.IsDrift = ((v & 0x10) != 0) ? true : false;
                        temp.FlagNitro = (v & 0x07);
                        temp.Rotate = this.ReadVector(ref searchStart);
                        temp.DriftAngle = this.Readushort(ref searchStart) / 100f - 90f;
                        temp.CarSteer = this.ReadByte(ref searchStart) / 100f;
                        if (i == carNum - 1) {
                            temp.DriftNitroProgress = this.ReadByte(ref searchStart) / 100f;
                            temp.NitroCoolTime = this.ReadByte(ref searchStart) / 100f;
                            temp.StockNitroProgress = this.ReadByte(ref searchStart) / 100f;
                            temp.CurrentSpeed = this.Readushort(ref searchStart) / 100f;
                            temp.CurrentTime = currentTime;
                            v = this.ReadByte(ref searchStart);//读取并处理氮气
                            ReadNitroState(v, ref nitroList);
                        }
                    }
                    pbdata.Add(temp);
                }

                // With skip, frames stamped 0 are passed over while the latest is kept as the
                // previous frame.
                if (skip && currentTime == 0) {
                    if (prewList == null) {
                        prewList = new ArrayList();
                    }
                    prewList.Clear();
                    prewList.AddRange(pbdata);
                    prewFpsIndex = searchStart;
                    continue;
                }
                // At time 0 the first zero-stamped frame is returned.
                if (time == 0 && currentTime == 0) {
                    if (prewList == null) {
                        prewList = new ArrayList();
                    }
                    prewList.Clear();
                    prewList.AddRange(pbdata);
                    prewFpsIndex = searchStart;
                    break;
                }
                else if (time >= ((PBData)prewList[carNum - 1]).CurrentTime && time < currentTime) {
                    searchStart = prewFpsIndex;
                    pbdata.Clear();
                    pbdata.AddRange(prewList);
                    break;
                }
                else if (time >= currentTime) {
                    prewList.Clear();
                    prewList.AddRange(pbdata);
                    prewFpsIndex = searchStart;
                    break;
                }
            }
            if (stream != null) {
                stream.Close();
                stream.Dispose();
            }
            return ReadError.READ_ERROR_NONE;
        }
        return ReadError.READ_ERROR_PARAMS;
    }
}
