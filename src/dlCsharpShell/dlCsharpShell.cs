#pragma warning disable 1591

namespace dlCsharpShell
{
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Five 32-bit fields in sequential order make 20 bytes, which fit inside the overlaid payload
    /// of DL_EVENT_MNG.
    /// </summary>
    public struct AUDIO_INPUT_STATE
    {
        
        /// uint32_t->unsigned int
        public uint eUniqueId;
        
        /// uint32_t->unsigned int
        public uint eAudioInput;
        
        /// uint32_t->unsigned int
        public uint eState;
        
        /// uint32_t->unsigned int
        public uint ulSampleRate;
        
        /// uint32_t->unsigned int
        public uint eFormatType;
    }
    
    /// <summary>
    /// PCM is 0, compressed formats start at 256 (0x100) with AC3 and DTS just after, and UNKNOWN
    /// is uint.MaxValue.
    /// </summary>
    public enum DL_AUDIO_INPUT_FORMAT : uint
    {
        
        AUDIO_FORMAT_PCM = 0,
        
        AUDIO_FORMAT_COMPRESSED = 256,
        
        AUDIO_FORMAT_AC3 = 257,
        
        AUDIO_FORMAT_DTS = 258,
        
        AUDIO_FORMAT_UNKNOWN = 4294967295,
    }
    
    /// <summary>
    /// lControlCode is an int while VIT_CONTROL_CODE is a uint, so storing a code here needs a
    /// cast.
    /// </summary>
    public struct DL_CONTROL_COMMAND_MNG
    {
        
        /// int32_t->int
        public int lControlCode;
        
        /// char*
        public string strBranch;
        
        /// uint64_t->unsigned __int64
        public ulong llParameter;
        
        /// uint64_t->unsigned __int64
        public ulong llExecutionTime;
        
        /// uint64_t->unsigned __int64
        public ulong llPeriodTime;
        
        /// uint64_t->unsigned __int64
        public ulong llTerminationTime;
        
        /// int32_t->int
        public int lReturnParameter;
        
        /// int32_t->int
        public int hrReturnCode;
    }

    /// <summary>
    /// ERROR_MASK is 0x80000000, the top bit, and NOMEM is that bit plus 1, so (status &amp;
    /// DL_DEV_ERROR_MASK) != 0 holds for NOMEM and for no other listed value.
    /// </summary>
    public enum DL_DEVICE_STATUS : uint
    {
        
        DL_DEV_OFF = 0,
        
        DL_DEV_READY = 1,
        
        DL_DEV_TRANSITION = 2,
        
        DL_DEV_NOTSET = 3,
        
        DL_DEV_ERROR = 4,
        
        DL_DEV_END = 5,
        
        DL_DEV_ERROR_MASK = 2147483648,
        
        DL_DEV_NOMEM = 2147483649,
    }
    
    /// <summary>
    /// Ids are grouped by range: 0x8000 assembly, 0x9000 component container, 0x10000 data, 0x20000
    /// branch states, 0x21000 branch transitions, 0x30000 device, 0x40000 action, 0x50000 input,
    /// 0x60000 encoder, 0x100000 decoder buffer, 0x200000 system, 0x300000 connection. Some *_BASE
    /// members equal their group's first id (assembly, data, branch, device, action), while others
    /// sit one below it (input, decoder, system, connection, user-defined).
    /// </summary>
    public enum DL_EVENT_ENUM : uint
    {
        
        DL_EVENT_SUBSCRIBE = 0,
        
        DL_EVENT_UNSUBSCRIBE = 1,
        
        DL_EVENT_TEST = 2,
        
        DL_EVENT_TEST1 = 3,
        
        DL_EVENT_TEST2 = 4,
        
        DL_EVENT_TEST3 = 5,
        
        DL_EVENT_TEST4 = 6,
        
        DL_EVENT_ASSEMBLY_BASE = 32768,
        
        DL_EVENT_ASSEMBLY_PUT_DONE = 32768,
        
        DL_EVENT_ASSEMBLY_TRANSITION = 32769,
        
        DL_EVENT_ASSEMBLY_READY = 32770,
        
        DL_EVENT_COMPONENT_CONTAINER_BASE = 36864,
        
        DL_EVENT_COMPONENT_CONTAINER_TRANSITION = 36864,
        
        DL_EVENT_COMPONENT_CONTAINER_READY = 36865,
        
        DL_EVENT_DATA_BASE = 65536,
        
        DL_EVENT_DATA_EOF = 65536,
        
        DL_EVENT_DATA_EOS = 65537,
        
        DL_EVENT_DATA_TIMEDOUT = 65538,
        
        DL_EVENT_DATA_CRITICAL_ERROR = 65539,
        
        DL_EVENT_DATA_RECOVERED = 65540,
        
        DL_EVENT_BRANCH_BASE = 131072,
        
        DL_EVENT_BRANCH_READY = 131072,
        
        /// <summary>
        /// Has the same value as BRANCH_READY, so a received id cannot tell the two apart, and a
        /// switch can hold only one case label for that value.
        /// </summary>
        DL_EVENT_BRANCH_STOP = 131072,
        
        DL_EVENT_BRANCH_START = 131073,
        
        DL_EVENT_BRANCH_PAUSE = 131074,
        
        DL_EVENT_BRANCH_RESUME = 131075,
        
        DL_EVENT_BRANCH_FINAL_STATE_END = 131076,
        
        DL_EVENT_BRANCH_TRANSITION = 135168,
        
        DL_EVENT_BRANCH_STARTING = 135169,
        
        DL_EVENT_BRANCH_STOPING = 135170,
        
        DL_EVENT_BRANCH_PAUSING = 135171,
        
        DL_EVENT_BRANCH_RESUMING = 135172,
        
        DL_EVENT_BRANCH_TRANSITION_STATE_END = 135173,
        
        DL_EVENT_DEVICE_BASE = 196608,
        
        DL_EVENT_DEVICE_NOT_FOUND = 196608,
        
        DL_EVENT_DEVICE_READY = 196609,
        
        DL_EVENT_DEVICE_TRANSITION = 196610,
        
        DL_EVENT_DEVICE_ERROR = 196611,
        
        DL_EVENT_ACTION_BASE = 262144,
        
        DL_EVENT_ACTION_SAMPLE = 262144,
        
        DL_EVENT_ACTION_VSYNC = 262145,
        
        DL_EVENT_ACTION_FLIP = 262146,
        
        DL_EVENT_ACTION_REMOTE = 262147,
        
        DL_EVENT_ACTION_BTN_PWR_SHORT = 262148,
        
        DL_EVENT_ACTION_BTN_PWR_LONG = 262149,
        
        DL_EVENT_INPUT_BASE = 327680,
        
        DL_EVENT_INPUT_STATE = 327681,
        
        DL_EVENT_INPUT_STATUS = 327682,
        
        DL_EVENT_INPUT_SCOPE_EDGE = 327683,
        
        DL_EVENT_INPUT_AUDIO_FORMAT_CHANGED = 327684,
        
        DL_EVENT_INPUT_CONTAINER_INFO_CHANGED = 327685,
        
        DL_EVENT_AUDIO_PLUG_UNPLUG = 327686,
        
        DL_EVENT_AUDIO_ROLE = 327687,
        
        DL_EVENT_VIDEO_OUTPUT_STATE = 327688,
        
        DL_EVENT_MONITOR_EDID_INFO = 327689,
        
        DL_EVENT_INPUT_BLUR = 327690,
        
        DL_EVENT_ENCODER_RELOADED = 393216,
        
        DL_EVENT_ENCODER_STARTED = 393217,
        
        DL_EVENT_ENCODER_CHANGED = 393218,
        
        DL_EVENT_CHANGE_BITRATE_REQUEST = 393219,
        
        DL_EVENT_ENCODED_FRAMES = 393220,
        
        DL_EVENT_ENCODER_STOPPED = 393221,
        
        DL_EVENT_PARAMETER_PUSH = 524288,
        
        DL_EVENT_DECODER_BUFFER_BASE = 1048576,
        
        DL_EVENT_DECODER_BUFFER_UNDERRUN = 1048577,
        
        DL_EVENT_DECODER_INFO_CHANGED = 1048578,
        
        DL_EVENT_DECODER_ERROR = 1048579,
        
        DL_EVENT_SYSTEM_BASE = 2097152,
        
        DL_EVENT_NTP_SYNC = 2097153,
        
        DL_EVENT_DDR_MONITORING = 2097154,
        
        DL_EVENT_CONNECTION_BASE = 3145728,
        
        DL_EVENT_CONNECTION_SUCCESS = 3145729,
        
        DL_EVENT_CONNECTION_FAILED = 3145730,
        
        /// <summary>
        /// User-defined ids are offsets from 0x10000000; for example, RECORDING_ERROR is 0x10000100
        /// and PLAYBACK_EOF is 0x10000180.
        /// </summary>
        DL_EVENT_USER_DEFINED_BASE = 268435456,
        
        DL_EVENT_UPDATE_SRT_CLIENT = 268435457,
        
        DL_EVENT_USER_DEFINED_AUDIO_LEVEL = 268435472,
        
        DL_EVENT_USER_DEFINED_16_AUDIO_LEVEL = 268435473,
        
        DL_EVENT_USER_DEFINED_HTTPUPLOAD_STATUS = 268435488,
        
        DL_EVENT_USER_DEFINED_FILECIRCBUF = 268435520,
        
        DL_EVENT_RECORDING_ERROR = 268435712,
        
        DL_EVENT_PLAYBACK_EOF = 268435840,
        
        DL_EVENT_USER_DEFINED_MONITORING = 268435968,
        
        DL_EVENT_USER_DEFINED_DOWNLOAD_DONE = 268436224,
    }
    
    /// <summary>
    /// The id sits at 0 and the count at 4, and three fields share the payload at 8, so writing one
    /// overwrites the start of the others. Nothing in the struct records which payload field is
    /// valid. The references uData and strMsg sit at 72 and 80, past the 36-byte payload, because
    /// the runtime rejects a reference field that overlaps a value field.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack=8)]
    public struct DL_EVENT_MNG
    {
        
        [FieldOffset(0)]
        public DL_EVENT_ENUM uEventId;
        
        /// uint32_t->unsigned int
        [FieldOffset(4)]
        public uint uCnt;
        
        /// INPUT_STATE (merged with AUDIO_INPUT_STATE, ulDeviceStatus)
        [FieldOffset(8)]
        public INPUT_STATE stInputState;
        /// <summary>
        /// Reads the same four bytes as eUniqueId in either state struct; it is a plain uint, so
        /// comparing it with DL_DEVICE_STATUS needs a cast.
        /// </summary>
        [FieldOffset(8)]
        public uint ulDeviceStatus;
        [FieldOffset(8)]
        public AUDIO_INPUT_STATE stAudioInputState;
        
        [FieldOffset(72)]
        public uint[] uData;
        
        /// char*
        [FieldOffset(80)]
        public string strMsg;
    }
    
    public enum DL_TYPES : int
    {
        
        DL_TYPE_ENUM = 0,
        
        DL_TYPE_INT = 1,
        
        DL_TYPE_BOOL = 2,
        
        DL_TYPE_TEXT = 3,
    }
    
    /// <summary>
    /// Native Cdecl callback signature; both arguments are raw pointers, so it can be used only in
    /// unsafe code. A delegate handed to native code must stay referenced for as long as native
    /// code may call it.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal unsafe delegate int EventCallbackFunction(void* pContext, __DL_EVENT* pEvent);
    
    /// <summary>
    /// Takes the event by value, so each handler gets its own copy of the fixed fields, while the
    /// uData array is still shared between copies.
    /// </summary>
    public delegate void EventProcessingDelegate(DL_EVENT_MNG pEvent);
    
    /// <summary>
    /// Nine 32-bit fields make 36 bytes, the largest of the payloads overlaid at offset 8 of
    /// DL_EVENT_MNG.
    /// </summary>
    public struct INPUT_STATE
    {
        
        /// uint32_t->unsigned int
        public uint eUniqueId;
        
        /// uint32_t->unsigned int
        public uint eVideoInput;
        
        /// uint32_t->unsigned int
        public uint eState;
        
        /// uint32_t->unsigned int
        public uint ulWidth;
        
        /// uint32_t->unsigned int
        public uint ulHeight;
        
        /// uint32_t->unsigned int
        public uint ulIsInterlaced;
        
        /// uint32_t->unsigned int
        public uint ulFrameRate;
        
        /// uint32_t->unsigned int
        public uint eFormat;
        
        /// uint32_t->unsigned int
        public uint eColorSpace;
    }
    
    /// <summary>
    /// UNKNOWN is uint.MaxValue and INVALID is 0; the pending states 4–6 mirror stop, run and pause
    /// at 1–3, and TRANSITION is 7.
    /// </summary>
    public enum VIT_BRANCH_STATE : uint
    {
        
        BST_STATE_UNKNOWN = 4294967295,
        
        BST_STATE_INVALID = 0,
        
        BST_STATE_STOP = 1,
        
        BST_STATE_RUN = 2,
        
        BST_STATE_PAUSE = 3,
        
        BST_STATE_STOP_PENDING = 4,
        
        BST_STATE_RUN_PENDING = 5,
        
        BST_STATE_PAUSE_PENDING = 6,
        
        BST_STATE_TRANSITION = 7,
    }
    
    /// <summary>
    /// The built-in codes run from 0 to 15 with 11 unused, and CMD_CUSTOM at 65536 (0x10000) sits
    /// well above them.
    /// </summary>
    public enum VIT_CONTROL_CODE : uint
    {
        
        CMD_START = 0,
        
        CMD_STOP = 1,
        
        CMD_PAUSE = 2,
        
        CMD_RESUME = 3,
        
        CMD_SET_REFERENCE_CLOCK = 4,
        
        CMD_SET_EVENT_LOG = 5,
        
        CMD_SET_LIFE_SUPPORT = 6,
        
        CMD_NOTIFY_TIME = 7,
        
        CMD_CANCEL_ALL = 8,
        
        CMD_END_OF_COMMAND_LIST = 9,
        
        CMD_REPORT_STATE = 10,
        
        CMD_SET_ADVISER = 12,
        
        CMD_FLUSH_BUFFER = 13,
        
        CMD_SPLIT = 14,
        
        CMD_SET_PRIORITY = 15,
        
        CMD_CUSTOM = 65536,
    }
}
