/*
 * Loads TblContract rows by user, by user and village, by village, or all of them. Each result set
 * is passed to GridDataRetrival, which turns every contract into a GridTypeContract row. Building
 * each row costs two further lookups, for the village and for the user, inside that constructor.
 */
using System;
using System.Collections.Generic;
using DataAccess;
using SubSonic;

namespace Business {
    public class ProjectDetails {
        public static List<GridTypeContract> GetProjectByUserId(Guid userId) {
            TblContractCollection contracts = new TblContractCollection();
            contracts.LoadAndCloseReader(TblContract.FetchByParameter(TblContract.Columns.UserId, Comparison.Equals, userId));
            return GridDataRetrival(contracts);
        }

        public static List<GridTypeContract> GetProjectByUserIdVillageId(Guid userId, Guid villageId) {
            TblContractCollection contracts = new TblContractCollection();

            // The two AddWhere calls are combined, so only contracts that match both the user and
            // the village are read.
            Query q = new Query(TblContract.Schema);
            q.AddWhere(TblContract.Columns.UserId, userId);
            q.AddWhere(TblContract.Columns.VillageId, villageId);
            q.Execute();

            contracts.LoadAndCloseReader(TblContract.FetchByQuery(q));
            return GridDataRetrival(contracts);
        }

        public static List<GridTypeContract> GetProjectVillageIdVillageName(Guid villageId, string villageName = "") {
            TblContractCollection contracts = new TblContractCollection();
            contracts.LoadAndCloseReader(TblContract.FetchByParameter(TblContract.Columns.VillageId, Comparison.Equals, villageId));
            return GridDataRetrival(contracts);
        }

        public static List<GridTypeContract> GetProjectAll() {
            TblContractCollection contracts = new TblContractCollection();
            contracts.LoadAndCloseReader(TblContract.FetchAll());
            return GridDataRetrival(contracts);
        }

        /// <summary>
        /// Rows are built in the collection's order; an empty collection gives an empty list.
        /// </summary>
        public static List<GridTypeContract> GridDataRetrival(TblContractCollection contracts) {
            List<GridTypeContract> lstContracts = new List<GridTypeContract>();

            foreach (TblContract contract in contracts) {
                // Convert.ToDateTime turns a null value into DateTime.MinValue before the Persian
                // conversion.
                lstContracts.Add(new GridTypeContract(contract.VillageId, contract.UserId, Convert.ToDateTime(contract.ContractDate), contract.ContractNumber));
            }

            return lstContracts;
        }
    }
}
