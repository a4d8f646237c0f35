/*
 * Holds the second wizard step's choice of client scope (one client, one building or all),
 * together with the building list and a house code. The three bool properties mirror the nullable
 * scope field for radio-button style binding. Each getter compares the field with one scope value.
 * Each setter writes only when given true, so clearing an option never changes the scope, while
 * setting another option does. The constructor takes the building list from Gloabal and picks the
 * selected building only when the scope is one building.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model;

namespace Client.Autopay.Views
{
    public class VMAutopayStep2:ViewModelBase
    {
        //onebuilding oneclient   all
        public VAutopayWizard.EClientScope? enumClientScope;

        public VMAutopayStep2(VAutopayWizard.EClientScope? enumClientScope,string strHouseCode,int? intBuildingID)
        {
            this.enumClientScope = enumClientScope;
            this.strHouseCode = strHouseCode;
            listBuilding = Gloabal.ListBuilding;
            if (enumClientScope == VAutopayWizard.EClientScope.OneBuilding)
            {
                // Single throws if intBuildingID is null, because Value is read on an empty
                // nullable. It also throws if no building, or more than one building, has that ID.
                SelectedBuilding=listBuilding.Single(c=>c.intBuildingID==intBuildingID.Value);
            }
        }
        
        public bool IsOneClient
        {
            get { return enumClientScope == VAutopayWizard.EClientScope.OneClient; }
            // A false value is ignored, so only setting another option to true moves the scope
            // away from OneClient.
            set
            {
                if (value)
                {
                    enumClientScope = VAutopayWizard.EClientScope.OneClient;
                }
            }
        }
        public bool IsOneBuilding
        {
            get
            {
                return enumClientScope == VAutopayWizard.EClientScope.OneBuilding;
            }
            set
            {
                if (value)
                {
                    enumClientScope = VAutopayWizard.EClientScope.OneBuilding;
                }
            }
        }
        public bool IsAll
        {
            get { return enumClientScope == VAutopayWizard.EClientScope.All; }
            set
            {
                if (value)
                {
                    enumClientScope = VAutopayWizard.EClientScope.All;
                }
            }
        }

        List<EntityBuilding> m_listBuilding;
        public List<EntityBuilding> listBuilding
        {
            get { return m_listBuilding; }
            set { m_listBuilding = value; }
        }

        EntityBuilding m_SelectedBuilding;
        public EntityBuilding SelectedBuilding
        {
            get { return m_SelectedBuilding; }
            set { m_SelectedBuilding = value; }
        }

        string m_strHouseCode;
        public string strHouseCode
        {
            get { return m_strHouseCode; }
            set { m_strHouseCode = value; }
        }
    }
}
