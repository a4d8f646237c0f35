/*
 * Runs a three-step dialog that collects the inputs for an autopay run: a date in step 1, a client
 * scope with a house code or building in step 2, and a set of charge setting IDs in step 3. Each
 * step's view is rebuilt from the window's public fields when entered, and each LeaveStep method
 * reads the current view back into those fields, returning false to keep the user on that step.
 * intCurrentStep must match the view held by ctrlContent, because the Leave methods cast the
 * content to that step's type. Finishing sets DialogResult true and leaves the collected values in
 * the public fields.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

using Model;

using Client.Autopay;
using Client.Autopay.Views;

namespace Client.Autopay
{
    /// <summary>
    /// VAutopayWizard.xaml 的交互逻辑
    /// </summary>
    public partial class VAutopayWizard : Window
    {
        /// <summary>
        /// Holds 1, 2 or 3; the buttons change it only after the current step's Leave method
        /// succeeds.
        /// </summary>
        private int intCurrentStep = 1;

 
        public VAutopayWizard()
        {
            InitializeComponent();

            // Created here so GoToStep3 and LeaveStep3 can fill and clear it without a null check;
            // it is empty the first time step 3 is entered.
            listChargeSettingID = new List<int>();
           
        }

        public enum EClientScope
        {
            OneClient,
            OneBuilding,
            All
        }

         /// <summary>
         /// These stay null until LeaveStep2 succeeds; GoToStep2 passes them to the step view's
         /// constructor.
         /// </summary>
         public EClientScope? enumClientScope = null;
       public string strHouseCode = null;
        public int? intBuildingID = null;
         public List<int> listChargeSettingID;
         /// <summary>
         /// Defaults to now so step 1 opens with the current date selected.
         /// </summary>
         public DateTime dtmAutopayDate = DateTime.Now;

        /// <summary>
        /// Step 1 is shown here directly, not through GoToStep1, so the title and buttons are left
        /// as the window defines them.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            VAutopayStep1 objAutopayStep1 = new VAutopayStep1();
            objAutopayStep1.dpSelectedDate.SelectedDate = this.dtmAutopayDate;
            this.ctrlContent.Content = objAutopayStep1;
        } 

     
        /// <summary>
        /// On step 3 the button only validates and closes; intCurrentStep is not advanced past 3.
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            if (intCurrentStep == 1)
            {
                if (!LeaveStep1())
                {
                    return;
                }
                GoToStep2(); 
                this.intCurrentStep++;
            }
            else if (intCurrentStep == 2)
            {
                if (!LeaveStep2())
                {
                    return;
                }
                GoToStep3();
                this.intCurrentStep++;
            }
            else if (intCurrentStep == 3)
            {
               if (!LeaveStep3())
               {
                   return;
               }
               this.DialogResult = true;
            }

       
        }

        /// <summary>
        /// Going back also runs the current step's Leave check, so incomplete input blocks backward
        /// moves too; on step 1 the handler does nothing.
        /// </summary>
        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            if (intCurrentStep == 2)
            {
                if (!LeaveStep2())
                {
                    return;
                }
                GoToStep1();
                this.intCurrentStep--;
            }
            else if (intCurrentStep == 3)
            {
                if (!LeaveStep3())
                {
                    return;
                }
                
                GoToStep2();
                this.intCurrentStep--;
            }
        }

        public bool LeaveStep1()
        {
            VAutopayStep1 objVAutopayStep1 = (VAutopayStep1)ctrlContent.Content;
            if (!objVAutopayStep1.dpSelectedDate.SelectedDate.HasValue)
            {
                MessageBox.Show("请选择要冲销的月份", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            this.dtmAutopayDate = objVAutopayStep1.dpSelectedDate.SelectedDate.Value;
            return true;
        }
        public void GoToStep1()
        {
            VAutopayStep1 objVAutopayStep1 = new VAutopayStep1();
            objVAutopayStep1.dpSelectedDate.SelectedDate = this.dtmAutopayDate;
            this.ctrlContent.Content = objVAutopayStep1;
            txtTitle.Text = "冲销向导-第一步：选择客户月份";
            btnPrevious.Visibility = Visibility.Collapsed;
            btnNext.Content = "下一步";
        }



        public bool LeaveStep2()
        {
            VAutopayStep2 objVAutopayStep2 = (VAutopayStep2)ctrlContent.Content;
            // The chosen scope decides which of strHouseCode and intBuildingID is kept; the other
            // is reset to null so a value from an earlier pass does not carry over.
            if (!objVAutopayStep2._View.enumClientScope.HasValue)
            {
                MessageBox.Show("请选择客户范围", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            enumClientScope = objVAutopayStep2._View.enumClientScope.Value;
            if ((EClientScope)enumClientScope == EClientScope.OneClient )
            {
                if (string.IsNullOrEmpty(objVAutopayStep2._View.strHouseCode))
                {
                    MessageBox.Show("请输入客户编号", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
                this.strHouseCode = objVAutopayStep2._View.strHouseCode;
                this.intBuildingID = null;
            }
            else if (enumClientScope == EClientScope.OneBuilding)
            {
                if (objVAutopayStep2._View.SelectedBuilding==null)
                {
                    MessageBox.Show("请选择楼宇", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
                this.strHouseCode = null;
                this.intBuildingID = objVAutopayStep2._View.SelectedBuilding.intBuildingID;
            }
            else
            {
                this.strHouseCode = null;
                this.intBuildingID = null;
            }
            return true;
        }

         private void GoToStep2()
        {
            VAutopayStep2 objVAutopayStep2 = new VAutopayStep2(
                   this.enumClientScope,
                   this.strHouseCode,
                   this.intBuildingID);
             this.ctrlContent.Content = objVAutopayStep2;
             txtTitle.Text = "冲销向导-第二步：选择客户范围";
             btnPrevious.Visibility = Visibility.Visible;
             btnNext.Content = "下一步";
        }

        private bool LeaveStep3()
        {
            // Cleared first so the list is rebuilt from the current check boxes each time step 3
            // is left, forward or back.
            this.listChargeSettingID.Clear();
            VAutopayStep3 objVAutopayStep3 = (VAutopayStep3)ctrlContent.Content;
            foreach (var objChargeSettingGroup in objVAutopayStep3._View.ListChargesettingGroup)
            {
                foreach (var objEntityChargeSetting in objChargeSettingGroup.ListChargeSetting)
                {
                    if (objEntityChargeSetting.IsSelected)
                    {
                        this.listChargeSettingID.Add(objEntityChargeSetting.EntityChargeSetting.intChargeSettingID);
                    }
                }
            }
            if (this.listChargeSettingID.Count == 0)
            {
                MessageBox.Show("请选择要冲销的费项", "警告", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;            
            }
            return true;
        }

        private void GoToStep3()
        {
            VAutopayStep3 objVAutopayStep3 = new VAutopayStep3();
            // Pre-checks the IDs kept from an earlier visit to step 3.
            objVAutopayStep3._View.SetChecked(this.listChargeSettingID);
            this.ctrlContent.Content = objVAutopayStep3;
            txtTitle.Text = "冲销向导-第三步：选择冲销费项";
            btnPrevious.Visibility = Visibility.Visible;
            btnNext.Content = "完成";
        }
    }
} 
