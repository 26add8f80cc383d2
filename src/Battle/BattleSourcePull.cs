/*
 * The pulling half of BattleSourceImpl: asks the native battle engine for the next step of the
 * battle, through the same buffer sequence as the other getters.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace Battle
{
    public partial class BattleSourceImpl
    {
        /// <summary>
        /// The engine writes the step's NextActionType as a 32-bit value into the first block and
        /// the step's message into the BattleBuffer of the second: an Action, a WaitSkill, or a
        /// FightEnd when one fight or all fights end. An error is stored and kNull returned.
        /// </summary>
        private NextActionType TryPullNextAction(out object data)
        {
            data = null;
            IntPtr c_type_ptr = Marshal.AllocHGlobal(sizeof(int));
            IntPtr c_struct_ptr = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(BattleBuffer)));
            IntPtr err = DJ_SanGuo_Battle_GetNextAction(_source, c_type_ptr, c_struct_ptr);

            if (err != ((IntPtr)0))
            {
                Marshal.FreeHGlobal(c_type_ptr);
                Marshal.FreeHGlobal(c_struct_ptr);
                setStringError(Marshal.PtrToStringAnsi(err));
                return NextActionType.kNull;
            }

            NextActionType type = (NextActionType)Marshal.ReadInt32(c_type_ptr);
            BattleBuffer c_buffer = (BattleBuffer)Marshal.PtrToStructure(c_struct_ptr, typeof(BattleBuffer));

            byte[] buffer = new byte[c_buffer.size];
            Marshal.Copy(c_buffer.data, buffer, 0, (int)c_buffer.size);
            Marshal.FreeHGlobal(c_type_ptr);
            Marshal.FreeHGlobal(c_struct_ptr);

            Type msgType;
            switch (type)
            {
                case NextActionType.kNextActionType_Action:
                    msgType = typeof(SanGuo.Battle.Action);
                    break;
                case NextActionType.kNextActionType_WaitSkill:
                    msgType = typeof(SanGuo.Battle.WaitSkill);
                    break;
                default:
                    msgType = typeof(SanGuo.Battle.FightEnd);
                    break;
            }
            MemoryStream ms = new MemoryStream(buffer);
            SanGuo.Battle.BattleSerializer serializer = new SanGuo.Battle.BattleSerializer();
            data = serializer.Deserialize(ms, null, msgType);
            return type;
        }
    }
}
