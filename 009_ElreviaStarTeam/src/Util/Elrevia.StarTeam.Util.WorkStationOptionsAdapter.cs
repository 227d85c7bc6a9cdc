/*
 * Bridges the .NET WorkStationOptions interface and its Java counterpart, so an options object
 * from either side can be used from the other. The adapter implements both interfaces: calls
 * through the .NET interface go to m_out, and calls through the Java interface go to m_in. The
 * constructor stores whichever side it receives directly, and the private Wrapper or Unwrapper
 * class fills the other field by renaming the calls, so both paths end at the same object. No
 * Throwable handling happens here.
 */
using System;
using java.util;

namespace Elrevia.StarTeam.Util
{
    public class WorkStationOptionsAdapter : WorkStationOptions, com.quavavio.util.WorkStationOptions
    {
        private com.quavavio.util.WorkStationOptions m_in = null;
        private WorkStationOptions m_out = null;
        public WorkStationOptionsAdapter (com.quavavio.util.WorkStationOptions arg)
        {
            // Built from a Java object: m_in is that object, and m_out turns SetOption, GetOption
            // and LocationMsg into setOption, getOption and locationMsg on it.
            m_in = arg;
            m_out = new Wrapper(arg);
        }

        public WorkStationOptionsAdapter (WorkStationOptions arg)
        {
            // Built from a .NET object: Unwrapper turns the Java-style calls back into the .NET
            // ones on arg, and m_out is arg itself.
            m_in = new Unwrapper(arg);
            m_out = arg;
        }

        void WorkStationOptions.SetOption(System.String option, System.String value) {
            m_out.SetOption(option, value);
        }

        System.String WorkStationOptions.GetOption(System.String option) {
            return m_out.GetOption(option);
        }

        System.String WorkStationOptions.LocationMsg
        {
            get
            {
                return m_out.LocationMsg;
            }
        }

        void com.quavavio.util.WorkStationOptions.setOption(System.String option, System.String value) {
            m_in.setOption(option, value);
        }

        System.String com.quavavio.util.WorkStationOptions.getOption(System.String option) {
            return m_in.getOption(option);
        }

        System.String com.quavavio.util.WorkStationOptions.locationMsg() {
            return m_in.locationMsg();
        }

        /// <summary>
        /// This nested Wrapper is a private class of the adapter. It is not the Wrapper type whose
        /// Wrap method the other classes use for exceptions.
        /// </summary>
        private class Wrapper : WorkStationOptions
        {
            private com.quavavio.util.WorkStationOptions m_arg = null;

            public Wrapper(com.quavavio.util.WorkStationOptions arg) {
                m_arg = arg;
            }

            public  void SetOption(System.String option, System.String value) {
                m_arg.setOption(option, value);
            }

            public  System.String GetOption(System.String option) {
                return m_arg.getOption(option);
            }

            public  System.String LocationMsg {
                get {
                    return m_arg.locationMsg();
                }
            }
        }

        private class Unwrapper : com.quavavio.util.WorkStationOptions
        {
            private WorkStationOptions m_arg = null;

            public Unwrapper(WorkStationOptions arg) {
                m_arg = arg;
            }

            public  void setOption(System.String option, System.String value) {
                m_arg.SetOption(option, value);
            }

            public  System.String getOption(System.String option) {
                return m_arg.GetOption(option);
            }

            public  System.String locationMsg() {
                return m_arg.LocationMsg;
            }
        }
    }
}
