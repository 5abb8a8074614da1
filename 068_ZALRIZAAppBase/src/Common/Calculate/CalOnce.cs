/*
 * Static entry points that each run one calculation pass on the current project's Calculates
 * object. Every single-pass method builds its own fresh CalculateArgs with the default
 * constructor. CalculatesAll instead shares one CalculateArgs(false) across nine passes in a fixed
 * order. DFS_CALL is the only one that returns a value, passing the decimal from Calculates back
 * to the caller.
 */
using ZALRIZA.AppBase.DbCore;

namespace ZALRIZA.AppBase.Common.Calculate {
    public class CalOnce {
        /// <summary>
        /// Resolved through ProjectBase.Instance on every access, so each call works on whichever
        /// project is current at that moment.
        /// </summary>
        private static ProjectBase ProjectBase => ProjectBase.Instance;
        private static DbProject dbProject => ProjectBase.DbProject;

        public static void Material_CALL() {
            dbProject.Calculates.Material_CALL(new CalculateArgs());
        }
        public static void MaterialMaster_CALL()
        {
            dbProject.Calculates.MaterialMaster_CALL(new CalculateArgs());
        }
        public static void Machine_CALL() {
            dbProject.Calculates.Machine_CALL(new CalculateArgs());
        }
        public static void Assort_CALL() {
            dbProject.Calculates.Assort_CALL(new CalculateArgs());
        }
        public static void CALL_D() {
            dbProject.Calculates.CALL_D(new CalculateArgs());

        }

        public static void CALL_F() {
            dbProject.Calculates.CALL_F(new CalculateArgs());
        }

        public static void CALL_S() {
            dbProject.Calculates.CALL_S(new CalculateArgs());
        }
        public static decimal DFS_CALL(MMMSA type) {
            return dbProject.Calculates.DFS_CALL(type, new CalculateArgs());
        }

        public static void Semi_CALL() {
            dbProject.Calculates.Semi_CALL(new CalculateArgs());
        }
        public static void DayWork_CALL() {
            dbProject.Calculates.DayWork_CALL(new CalculateArgs());
        }
        public static void InvDetail_ALL()
        {
            dbProject.Calculates.InvDetail_ALL(new CalculateArgs());
        }
        /// <summary>
        /// Runs material, machine, assort, D, F, S, day-work, semi and inventory-detail passes in
        /// that order. MaterialMaster_CALL and DFS_CALL are not part of this sequence.
        /// </summary>
        public static void CalculatesAll() {
            // A single args object is shared by every pass below, unlike the single-pass methods,
            // which each build their own.
            var args = new CalculateArgs(false);
            dbProject.Calculates.Material_CALL(args);
            dbProject.Calculates.Machine_CALL(args);
            dbProject.Calculates.Assort_CALL(args);
            dbProject.Calculates.CALL_D(args);
            dbProject.Calculates.CALL_F(args);
            dbProject.Calculates.CALL_S(args);
            dbProject.Calculates.DayWork_CALL(args);
            dbProject.Calculates.Semi_CALL(args);
            dbProject.Calculates.InvDetail_ALL(args);
        }
    }
}
