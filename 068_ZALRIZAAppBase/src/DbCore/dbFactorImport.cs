/*
 * Holds one shared instance over a database path. Factor builds that instance and replaces any
 * earlier one, and Instance hands it back.
 */
using System;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase.DbCore
{
    public class dbFactorImport : SQBase
    {
        static dbFactorImport _instance;
        /// <summary>
        /// Throws a plain Exception until Factor has been called once.
        /// </summary>
        public static dbFactorImport Instance => _instance ?? throw new Exception();
        public static dbFactorImport Factor(string dbPath)
        {
            _instance = new dbFactorImport(dbPath);
            return _instance;
        }
        public dbFactorImport(string dbPath) : base(dbPath)
        {
            this.CreateDbConn(dbPath);
        }

        /// <summary> 费用定制设置 </summary>
        public SQLite.TableQuery<Model.FactorSetting.FeeTemDeploy> FeeTemDeploy { get => this._dbConn.Table<Model.FactorSetting.FeeTemDeploy>(); }

        public static void FeeTemDeployID()
        {
        }
    }
}
