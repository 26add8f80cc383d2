/*
 * Wraps a native battle engine behind IBattleSource, handing it serialized data and reading
 * serialized results back through unmanaged memory. The constructor creates the native source from
 * a byte buffer, and every later call passes the stored handle. Each getter allocates a
 * BattleBuffer-sized block, lets the engine fill it, copies the described bytes into a managed
 * array and, for structured results, deserializes them with BattleSerializer. A non-null pointer
 * returned by the engine is an error string; it is stored as the last error and the call returns
 * null, false or nothing. Actions can be peeked and then taken, sharing a one-slot buffer.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Battle
{
    /// <summary>
    /// Error record kept by setStringError, which always sets type to 1 and puts the engine's
    /// message string in data.
    /// </summary>
    public class BattleSourceErr
    {
        public int type;
        public object data;
    }

    public partial class BattleSourceImpl : IBattleSource
    {		
		/// <summary>
		/// Mirrors the pointer-and-length pair the engine reads and writes; the field order and
		/// types must match what the native side expects.
		/// </summary>
		private struct BattleBuffer
        {
            public IntPtr data;
            public ulong size;
        };

        const string kDllName = "SanGuoBattle";

        [DllImport(kDllName)]
        static extern IntPtr DJ_SanGuo_Battle_CreateSource(uint type, IntPtr buffer);
        [DllImport(kDllName)]
        static extern IntPtr DJ_SanGuo_Battle_GetGroundInfo(IntPtr source, IntPtr buffer);
        [DllImport(kDllName)]
        static extern IntPtr DJ_SanGuo_Battle_GetSelfForm(IntPtr source, IntPtr buffer);
        [DllImport(kDllName)]
        static extern IntPtr DJ_SanGuo_Battle_GetEnemyForm(IntPtr source, IntPtr buffer);
        [DllImport(kDllName)]
        static extern IntPtr DJ_SanGuo_Battle_GetNextAction(IntPtr source, IntPtr type, IntPtr buffer);

        [DllImport("SanGuoBattle")]
        static extern IntPtr DJ_SanGuo_Battle_SetSelfForm(IntPtr source, IntPtr buffer);
        [DllImport("SanGuoBattle")]
        static extern IntPtr DJ_SanGuo_Battle_SelectSkill(IntPtr source, uint unit, uint skill);
        [DllImport("SanGuoBattle")]
        static extern IntPtr DJ_SanGuo_Battle_SetManual(IntPtr source, uint unit);
        [DllImport("SanGuoBattle")]
        static extern IntPtr DJ_SanGuo_Battle_Rewind(IntPtr source);
        [DllImport("SanGuoBattle")]
        static extern void DJ_SanGuo_Battle_DeleteSource(IntPtr source);

        [DllImport("SanGuoBattle")]
        static extern IntPtr DJ_SanGuo_Battle_GetRecord(IntPtr source, IntPtr buffer);
        [DllImport("SanGuoBattle")]
        static extern IntPtr DJ_SanGuo_Battle_GetReport(IntPtr source, IntPtr buffer);
        [DllImport("SanGuoBattle")]
        static extern IntPtr DJ_SanGuo_Battle_GetStats(IntPtr source, IntPtr buffer);
        [DllImport("SanGuoBattle")]
        static extern IntPtr DJ_SanGuo_Battle_CheckVersion(IntPtr source);
        
        /// <summary>
        /// Native handle from CreateSource, passed as the first argument of every engine call.
        /// </summary>
        private IntPtr _source;
        /// <summary>
        /// kNull means no action is buffered; anything else means a peeked action is waiting to be
        /// taken.
        /// </summary>
        private NextActionType peak_type = NextActionType.kNull;
		/// <summary>
		/// Holds only the most recent error; GetLastErr hands it out once and clears it.
		/// </summary>
		private BattleSourceErr _err;
		private System.Object peak_data = null;
		
        /// <summary>
        /// Copies buf into unmanaged memory, wraps its address and length in a BattleBuffer,
        /// marshals that struct into a second block and passes its pointer to the engine.
        /// </summary>
        public BattleSourceImpl(uint type, byte[] buf)
        {
			BattleBuffer c_buffer;
			
			c_buffer = new BattleBuffer();
            c_buffer.data = System.Runtime.InteropServices.Marshal.AllocHGlobal(buf.Length);
            c_buffer.size = (ulong)buf.Length;
            System.Runtime.InteropServices.Marshal.Copy(buf, 0, c_buffer.data, buf.Length);
			
			IntPtr c_struct_ptr = Marshal.AllocHGlobal(System.Runtime.InteropServices.Marshal.SizeOf(c_buffer));
			System.Runtime.InteropServices.Marshal.StructureToPtr(c_buffer, c_struct_ptr, false);	
			
			_source = DJ_SanGuo_Battle_CreateSource(type, c_struct_ptr);	
			
			// Both blocks are freed as soon as CreateSource returns, so they are valid only for
			// the length of that call.
			Marshal.FreeHGlobal(c_struct_ptr);
			Marshal.FreeHGlobal(c_buffer.data);
        }

        /// <summary>
        /// In this class the native source is released here, when the garbage collector finalizes
        /// the object.
        /// </summary>
        ~BattleSourceImpl()
        {
            DJ_SanGuo_Battle_DeleteSource(_source);
        }

        /// <summary>
        /// Messages longer than 256 characters are written to TestLog.txt under the data path,
        /// replacing that file's contents each time; shorter ones go to the Unity console.
        /// </summary>
        public static void Log(IntPtr strPtr)
        {
            String message = Marshal.PtrToStringAnsi(strPtr);
            if (message.Length > 256)
            {
                string path = UnityEngine.Application.dataPath + "/TestLog.txt";
                System.IO.File.WriteAllText(path, message);
            }
            else
            {
				
				UnityEngine.Debug.Log(message);
			}
        }

        /// <summary>
        /// Same sequence as the other structured getters: allocate, call, check the error pointer,
        /// copy the bytes out, free the struct block, deserialize.
        /// </summary>
        public SanGuo.Battle.GroundInfo GetGroundInfo()
        {
			IntPtr c_struct_ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BattleBuffer)));
            IntPtr err = DJ_SanGuo_Battle_GetGroundInfo(_source, c_struct_ptr);

            // A zero return means success; any other value points to an ANSI error message.
            if (err != ((IntPtr)0))
            {
                string errstr = Marshal.PtrToStringAnsi(err);
                setStringError(errstr);
				Marshal.FreeHGlobal(c_struct_ptr);
                return null;
            }

            // Reads back the pointer and length the engine wrote into the block allocated above.
            BattleBuffer c_buffer = (BattleBuffer)Marshal.PtrToStructure(c_struct_ptr, typeof(BattleBuffer));

            // Copies into a managed array so the result no longer depends on the unmanaged memory.
            byte[] buffer = new byte[c_buffer.size];
            Marshal.Copy(c_buffer.data, buffer, 0, (int)c_buffer.size);
			Marshal.FreeHGlobal(c_struct_ptr);
			MemoryStream ms = new MemoryStream(buffer);
			SanGuo.Battle.BattleSerializer serializer = new SanGuo.Battle.BattleSerializer();
			
            return serializer.Deserialize (ms, null, typeof(SanGuo.Battle.GroundInfo)) as SanGuo.Battle.GroundInfo;
        }

        /// <summary>
        /// Reads this side's line-up through the same buffer sequence as GetGroundInfo.
        /// </summary>
        public SanGuo.Battle.Form GetSelfForm()
        {
            IntPtr c_struct_ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BattleBuffer)));
            IntPtr err = DJ_SanGuo_Battle_GetSelfForm(_source, c_struct_ptr);

            if (err != ((IntPtr)0))
            {
                string errstr = Marshal.PtrToStringAnsi(err);
                setStringError(errstr);
				Marshal.FreeHGlobal(c_struct_ptr);
                return null;
            }

            BattleBuffer c_buffer = (BattleBuffer)Marshal.PtrToStructure(c_struct_ptr, typeof(BattleBuffer));

            byte[] buffer = new byte[c_buffer.size];
            Marshal.Copy(c_buffer.data, buffer, 0, (int)c_buffer.size);
			Marshal.FreeHGlobal(c_struct_ptr);
			MemoryStream ms = new MemoryStream(buffer);
			SanGuo.Battle.BattleSerializer serializer = new SanGuo.Battle.BattleSerializer();
            return serializer.Deserialize (ms, null, typeof(SanGuo.Battle.Form)) as SanGuo.Battle.Form;
        }
		
		/// <summary>
		/// Returns the raw record bytes without deserializing them; null on error.
		/// </summary>
		public byte[] GetRecord()
        {
            IntPtr c_struct_ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BattleBuffer)));
			
			IntPtr err = DJ_SanGuo_Battle_GetRecord(_source, c_struct_ptr);

            if (err != ((IntPtr)0))
            {
				
				Marshal.FreeHGlobal(c_struct_ptr);
                setStringError(Marshal.PtrToStringAnsi(err));
                return null;
            }

            BattleBuffer c_buffer = (BattleBuffer)Marshal.PtrToStructure(c_struct_ptr, typeof(BattleBuffer));

            byte[] buffer = new byte[c_buffer.size];
            Marshal.Copy(c_buffer.data, buffer, 0, (int)c_buffer.size);
			Marshal.FreeHGlobal(c_struct_ptr);
			
            return buffer;
        }
		
		/// <summary>
		/// Same as GetRecord but for the report; the bytes are returned undecoded.
		/// </summary>
		public byte[] GetReport()
        {
            IntPtr c_struct_ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BattleBuffer)));
			
			IntPtr err = DJ_SanGuo_Battle_GetReport(_source, c_struct_ptr);

            if (err != ((IntPtr)0))
            {
				
				Marshal.FreeHGlobal(c_struct_ptr);
                setStringError(Marshal.PtrToStringAnsi(err));
                return null;
            }

            BattleBuffer c_buffer = (BattleBuffer)Marshal.PtrToStructure(c_struct_ptr, typeof(BattleBuffer));

            byte[] buffer = new byte[c_buffer.size];
            Marshal.Copy(c_buffer.data, buffer, 0, (int)c_buffer.size);
			Marshal.FreeHGlobal(c_struct_ptr);
			
            return buffer;
        }

        /// <summary>
        /// Reads the opposing line-up the same way GetSelfForm reads this side's.
        /// </summary>
        public SanGuo.Battle.Form GetEnemyForm()
        {
            IntPtr c_struct_ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BattleBuffer)));
            IntPtr err = DJ_SanGuo_Battle_GetEnemyForm(_source, c_struct_ptr);

            if (err != ((IntPtr)0))
            {
                string errstr = Marshal.PtrToStringAnsi(err);
                setStringError(errstr);
				Marshal.FreeHGlobal(c_struct_ptr);
                return null;
            }

            BattleBuffer c_buffer = (BattleBuffer)Marshal.PtrToStructure(c_struct_ptr, typeof(BattleBuffer));

            byte[] buffer = new byte[c_buffer.size];
            Marshal.Copy(c_buffer.data, buffer, 0, (int)c_buffer.size);
			Marshal.FreeHGlobal(c_struct_ptr);
			MemoryStream ms = new MemoryStream(buffer);
			SanGuo.Battle.BattleSerializer serializer = new SanGuo.Battle.BattleSerializer();
            return serializer.Deserialize (ms, null, typeof(SanGuo.Battle.Form)) as SanGuo.Battle.Form;
        }

        /// <summary>
        /// Pulls at most once while an action is buffered, so repeated peeks return the same type
        /// and data without advancing the battle.
        /// </summary>
        public NextActionType TryPeakNextAction(out object data)
        {
            if (peak_type == NextActionType.kNull)
            {
                peak_type = TryPullNextAction(out peak_data);
            }

            data = peak_data;

            return peak_type;
        }

        /// <summary>
        /// A buffered peek is consumed first, so peek then get yield the same action; for example
        /// peek returns A, get returns A and empties the slot, and the next get pulls B.
        /// </summary>
        public NextActionType TryGetNextAction(out object data)
        {
            data = null;
            if (peak_type != NextActionType.kNull)
            {
                NextActionType peekedType = peak_type;
                data = peak_data;
                peak_data = null;
                // Resetting the slot makes the next peek pull a fresh action.
                peak_type = NextActionType.kNull;
                return peekedType;
            }

            return TryPullNextAction(out data);
        }

        /// <summary>
        /// Errors aren't returned; the caller has to check GetLastErr after this call.
        /// </summary>
        public void SetManual(uint unitId)
        {
            IntPtr error = DJ_SanGuo_Battle_SetManual(_source, unitId);
			
            if (error != ((IntPtr)0))
            {
                string errstr = Marshal.PtrToStringAnsi(error);
                setStringError(errstr);

                return;
            }
        }

        /// <summary>
        /// Reports failure only through the stored error, like SetManual.
        /// </summary>
        public void SelectSkill(uint unitId, uint skillId)
        {
            IntPtr error = DJ_SanGuo_Battle_SelectSkill(_source, unitId, skillId);
			
            if (error != ((IntPtr)0))
            {
                string errstr = Marshal.PtrToStringAnsi(error);
                setStringError(errstr);

                return;
            }
        }

        /// <summary>
        /// Serializes the form with CommonFunc.GetMSGStream and passes its bytes to the engine in
        /// the same two-block layout the constructor uses.
        /// </summary>
        public void SetSelfForm(SanGuo.Battle.Form form)
        {
			MemoryStream stream = CommonFunc.GetMSGStream(form);
            byte[] buffer = new byte[stream.Length];
			// Seeking to the start makes Read copy from the first byte wherever the stream's
			// position was left.
			stream.Seek(0, SeekOrigin.Begin);
            stream.Read(buffer, 0, buffer.Length);
			BattleBuffer c_buffer;
            c_buffer.data = System.Runtime.InteropServices.Marshal.AllocHGlobal(buffer.Length);
            c_buffer.size = (ulong)buffer.Length;
            System.Runtime.InteropServices.Marshal.Copy(buffer, 0, c_buffer.data, buffer.Length);
			IntPtr c_struct_ptr = Marshal.AllocHGlobal(Marshal.SizeOf(c_buffer));
			System.Runtime.InteropServices.Marshal.StructureToPtr(c_buffer, c_struct_ptr, false);
			
            IntPtr error = DJ_SanGuo_Battle_SetSelfForm(_source, c_struct_ptr);

            // Both blocks are freed on the error path as well as after success.
            if (error != ((IntPtr)0))
            {
				Marshal.FreeHGlobal(c_struct_ptr);
				Marshal.FreeHGlobal(c_buffer.data);
                string errstr = Marshal.PtrToStringAnsi(error);
                setStringError(errstr);

                return;
            }
			
			Marshal.FreeHGlobal(c_struct_ptr);
			Marshal.FreeHGlobal(c_buffer.data);
        }

        /// <summary>
        /// Any failure is recorded through setStringError, not returned.
        /// </summary>
        public void Rewind()
        {
            IntPtr error = DJ_SanGuo_Battle_Rewind(_source);

            if (error != ((IntPtr)0))
            {
                string errstr = Marshal.PtrToStringAnsi(error);
                setStringError(errstr);

                return;
            }
        }

        /// <summary>
        /// Replaces any earlier error, so only the latest message survives until GetLastErr is
        /// called; it is also logged to the console.
        /// </summary>
        private void setStringError(string err)
        {
            _err = new BattleSourceErr();
            _err.type = 1;
            _err.data = (System.Object)err;
            UnityEngine.Debug.Log(err);
        }
		
		/// <summary>
		/// Reads the battle statistics; IntPtr.Zero here is the same success check as (IntPtr)0
		/// elsewhere.
		/// </summary>
		public SanGuo.Battle.Stats GetStats()
        {
			IntPtr c_struct_ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BattleBuffer)));
            IntPtr err = DJ_SanGuo_Battle_GetStats(_source, c_struct_ptr);
			
            if (err != (System.IntPtr.Zero))
            {
                string errstr = Marshal.PtrToStringAnsi(err);
                setStringError(errstr);
				Marshal.FreeHGlobal(c_struct_ptr);
                return null;
            }

            BattleBuffer c_buffer = (BattleBuffer)Marshal.PtrToStructure(c_struct_ptr, typeof(BattleBuffer));

            byte[] buffer = new byte[c_buffer.size];
            Marshal.Copy(c_buffer.data, buffer, 0, (int)c_buffer.size);
			Marshal.FreeHGlobal(c_struct_ptr);
			
			MemoryStream ms = new MemoryStream(buffer);
			SanGuo.Battle.BattleSerializer serializer = new SanGuo.Battle.BattleSerializer();
			
            return serializer.Deserialize (ms, null, typeof(SanGuo.Battle.Stats)) as SanGuo.Battle.Stats;
        }
		
		/// <summary>
		/// Returns true when the engine reports no error; otherwise the message is stored and false
		/// is returned.
		/// </summary>
		public bool CheckVersion()
		{
			IntPtr error = DJ_SanGuo_Battle_CheckVersion(_source);
            if (error != ((IntPtr)0))
            {
                string errstr = Marshal.PtrToStringAnsi(error);
                setStringError(errstr);

                return false;
            }
			return true;
		}

		/// <summary>
		/// Read-and-clear: a second call returns null until another error is recorded.
		/// </summary>
		public BattleSourceErr GetLastErr()
		{
			if(_err != null)
			{
				BattleSourceErr lastErr = _err;
				_err = null;
				return lastErr;
			}
			return null;
		}
    }
}
