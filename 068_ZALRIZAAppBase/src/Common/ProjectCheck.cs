/*
 * The ProjectBase overload is empty; the DbProject overload queries its cache for an InvDetail and
 * discards it.
 */
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.DbCore;

namespace ZALRIZA.AppBase.Common
{
    public class ProjectCheck
    {
        public static void Check(ProjectBase projectBase)
        {

        }

        public static void Check(DbProject projectBase)
        {
            projectBase.dbCache.Item<InvDetail>(DbProject.MasterID);
        }

    }
}
