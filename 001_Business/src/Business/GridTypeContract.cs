/*
 * Builds one display row for a contract. The constructor loads the village and the advisor user by
 * ID, copies the village name, household and population figures, the advisor's user name and the
 * contract number, and renders the contract date as Persian text. VillageCode and progress are not
 * set by the constructor and keep their defaults until assigned.
 */
using System;
using DataAccess;
using SubSonic;

namespace Business {
    public class GridTypeContract {
        private string _VillageName;
        public string VillageName {
            get { return _VillageName; }
            set { _VillageName = value; }
        }

        private string _VillageCode;
        public string VillageCode {
            get { return _VillageCode; }
            set { _VillageCode = value; }
        }

        private int _Khanevar;
        public int Khanevar {
            get { return _Khanevar; }
            set { _Khanevar = value; }
        }

        private int _Population;
        public int Population {
            get { return _Population; }
            set { _Population = value; }
        }


        private string _AdvisorName;
        public string AdvisorName {
            get { return _AdvisorName; }
            set { _AdvisorName = value; }
        }

        private string _ContractDate;
        public string ContractDate {
            get { return _ContractDate; }
            set { _ContractDate = value; }
        }

        private int _Progress;
        public int progress {
            get { return _Progress; }
            set { _Progress = value; }
        }

        private string _ContractNumber;
        public string ContractNumber {
            get { return _ContractNumber; }
            set { _ContractNumber = value; }
        }

        public GridTypeContract(Guid villageId, Guid advisorId, DateTime contractDate, string contractNumber) {
            TblVillage tblVillage = TblVillage.FetchByID(villageId);
            VillageName = tblVillage.Name;
            // Convert.ToInt32 turns a null value into 0, so a village with no figures shows zero.
            Khanevar = Convert.ToInt32(tblVillage.Khanevar);
            Population = Convert.ToInt32(tblVillage.Population);

            // The date goes through PersianDateControls' converter rather than the Calender class
            // in this namespace.
            ContractDate = PersianDateControls.Convertor.ToPersianDate(contractDate).ToString();

            AdvisorName = AspnetUser.FetchByID(advisorId).UserName;
            ContractNumber = contractNumber;
        }
    }
}
