/*
 * Defines numeric codes for task commands, each followed by a static string field named after it
 * that stays null until assigned. The option values that go with some commands reuse 0, 1 and 2,
 * so they depend on context to be told apart. The codes are compile-time constants, so callers
 * have them built in and must be rebuilt after any change.
 */
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using System.Runtime.CompilerServices;

namespace com.quavavio.starteam.vts.commands
{
    [JavaFlags(32)]
    sealed class TaskCommands
    {
        /// <summary>
        /// The task command codes are 10402 to 10411, with 10406 and 10407 undefined here. The
        /// delete-predecessor code (10408) is declared before 10409 to 10411.
        /// </summary>
        public const int TASK_CMD_GET_WORKRECS = 10402;
        [JavaFlags(25)]
        public static string TASK_CMD_GET_WORKRECS_NAME;
        public const int TASK_CMD_ADD_WORKREC = 10403;
        [JavaFlags(25)]
        public static string TASK_CMD_ADD_WORKREC_NAME;
        public const int TASK_CMD_UPDATE_WORKREC = 10404;
        [JavaFlags(25)]
        public static string TASK_CMD_UPDATE_WORKREC_NAME;
        public const int TASK_CMD_DELETE_WORKREC = 10405;
        [JavaFlags(25)]
        public static string TASK_CMD_DELETE_WORKREC_NAME;
        public const int TASK_CMD_DELETE_TASK_PREDECESSOR = 10408;
        [JavaFlags(25)]
        public static string TASK_CMD_DELETE_TASK_PREDECESSOR_NAME;
        public const int TASK_CMD_GET_TASK_DEPENDENCIES = 10409;
        [JavaFlags(25)]
        public static string TASK_CMD_GET_TASK_DEPENDENCIES_NAME;
        /// <summary>
        /// PREDECESSORS is 0 and SUCCESSORS is 1, a two-way choice. Both values collide with the
        /// WORK_COMMAND values below, so the command they go with decides which meaning applies.
        /// </summary>
        public const int TASK_CMD_GET_TASK_PARAM_PREDECESSORS = 0;
        [JavaFlags(25)]
        public static string TASK_CMD_GET_TASK_PARAM_PREDECESSORS_NAME;
        public const int TASK_CMD_GET_TASK_PARAM_SUCCESSORS = 1;
        [JavaFlags(25)]
        public static string TASK_CMD_GET_TASK_PARAM_SUCCESSORS_NAME;
        public const int TASK_CMD_ADD_TASK_PREDECESSOR = 10410;
        [JavaFlags(25)]
        public static string TASK_CMD_ADD_TASK_PREDECESSOR_NAME;
        public const int TASK_CMD_UPDATE_TASK_PREDECESSOR = 10411;
        [JavaFlags(25)]
        public static string TASK_CMD_UPDATE_TASK_PREDECESSOR_NAME;
        /// <summary>
        /// WORK_UPDATE is 102, far from both the 104xx command codes and the 0 to 2 work-command
        /// values that follow it.
        /// </summary>
        public const int TASK_CMD_UPDATE_PARAM_WORK_UPDATE = 102;
        [JavaFlags(25)]
        public static string TASK_CMD_UPDATE_PARAM_WORK_UPDATE_NAME;
        /// <summary>
        /// ADD, UPDATE and DELETE are 0, 1 and 2, consecutive choices rather than bits. With 0 as
        /// ADD, an int left at its default reads as ADD.
        /// </summary>
        public const int TASK_CMD_UPDATE_PARAM_WORK_COMMAND_ADD = 0;
        [JavaFlags(25)]
        public static string TASK_CMD_UPDATE_PARAM_WORK_COMMAND_ADD_NAME;
        public const int TASK_CMD_UPDATE_PARAM_WORK_COMMAND_UPDATE = 1;
        [JavaFlags(25)]
        public static string TASK_CMD_UPDATE_PARAM_WORK_COMMAND_UPDATE_NAME;
        public const int TASK_CMD_UPDATE_PARAM_WORK_COMMAND_DELETE = 2;
        [JavaFlags(25)]
        public static string TASK_CMD_UPDATE_PARAM_WORK_COMMAND_DELETE_NAME;

        public TaskCommands()
        {
        }

        /// <summary>
        /// The result of ObjectImpl.clone is discarded. The copy returned is the shallow one from
        /// object.MemberwiseClone.
        /// </summary>
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(0x8004)]
        protected internal object MemberwiseClone()
        {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        [JavaFlags(0x8001)]
        public override string ToString()
        {
            return ObjectImpl.jloToString(this);
        }
    }
}
