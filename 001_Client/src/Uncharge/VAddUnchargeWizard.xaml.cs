/*
 * Runs a dialog wizard that walks through payment type, client scope, charge item, charge standard
 * and charge period, and keeps each step's choices in public fields for the caller to read once
 * DialogResult is true. Only one step control sits in ctrlContent at a time. Each LeaveStepN casts
 * the current content to its step type, validates it, and copies its values into the fields. Each
 * GoToStepN builds a fresh control and refills it from those fields. intCurrentStep selects which
 * pair runs, and it changes only after a Leave has succeeded and the matching GoTo has run. A
 * prepay choice ends the wizard after step 4.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Client.UnCharge.Views;
using System.Collections.Generic;
using System.Linq;
using Model;
namespace Client.UnCharge {	 
    /// <summary>
    /// 挂账向导对话框
    /// </summary>
    public partial class VAddUnchargeWizard : Window
    {
        //当前步骤
        private int intCurrentStep = 1;


        //向导中用到的一些参数
        #region 向导中用到的一些参数
        /// <summary>
        /// 客户编号
        /// </summary>
        public string strHouseCode;
        /// <summary>
        /// 选中的多个用户
        /// </summary>
        public Dictionary<int, string> dicSelectClient;
        /// <summary>
        /// 楼宇ID
        /// </summary>
        public int? intBuildingID = null;
        /// <summary>
        /// 是否预付
        /// </summary>
        public bool blnIsPrepay = false;
        /// <summary>
        /// 选择客户范围类型
        /// </summary>
        public EClientScope enumClientScope = EClientScope.OneClient;
        /// <summary>
        /// 客户范围类型
        /// </summary>
        public enum EClientScope
        {
            /// <summary>
            /// LeaveStep2 stores this value and GoToStep2 reads it to pick a radio button; the
            /// default OneClient means step 2 first opens with the single-client option checked.
            /// </summary>
            OneClient = 0,
            SomeClient = 1,
            OneBuilding = 2,
            All = 3
        }
        /// <summary>
        /// 收费设置ID
        /// </summary>
        public int intChargeSettingID;
        /// <summary>
        /// 金额计算方式
        /// </summary>
        public enum EMoneyType
        {
            /// <summary>
            /// The enumMoneyType field defaults to PriceAndCount, so step 4 first opens with that
            /// method selected.
            /// </summary>
            SpecifyMoney = 1,
            PriceAndCount = 2,
            Period = 3
        }
        /// <summary>
        /// 金额计算方式
        /// </summary>
        public EMoneyType? enumMoneyType = EMoneyType.PriceAndCount;
        /// <summary>
        /// 指定金额
        /// </summary>
        public decimal? decShouldMoney = null;
        /// <summary>
        /// 单价
        /// </summary>
        public decimal? decUnitPrice = null;
        /// <summary>
        /// 计量方式
        /// </summary>
        public int? intCountType = null;
        /// <summary>
        /// 周期
        /// </summary>
        public decimal? decPeriod = null;
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? dtmStartDate = null;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? dtmEndDate = null;
        /// <summary>
        /// 备注
        /// </summary>
        public string strMemo;
        #endregion


        /// <summary>
        /// 构造
        /// </summary>
        public VAddUnchargeWizard()
        {
            // dicSelectClient starts empty, so GoToStep2 has a dictionary to hand over before any
            // clients are chosen.
            InitializeComponent();

            //初始化实例
            dicSelectClient = new Dictionary<int, string>();
        }

        /// <summary>
        /// 窗体装入及按钮事件
        /// </summary>
        #region 窗体装入及按钮事件
        /// <summary>
        /// 窗体装入
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            //创建向导第一步的内容，并放入容器中
            VAddUnchargeStep1 vaddunchargestep1 = new VAddUnchargeStep1();
            // Step 1 is placed directly here, not through GoToStep1, so the title and buttons are
            // not set here and blnIsPrepay is not applied.
            this.ctrlContent.Content = vaddunchargestep1;
        }
        

        /// <summary>
        /// 按钮单击：上一步
        /// </summary>
        private void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            // Going back also runs the current step's Leave method, so the user cannot go back
            // until the step validates, and what was entered is kept for the next visit.
            if (intCurrentStep == 5)
            {
                if (!LeaveStep5()) return;
                GoToStep4();
                intCurrentStep--;
            }

            else if (intCurrentStep == 4)
            {
                if (!LeaveStep4()) return;
                GoToStep3();
                intCurrentStep--;
            }

            else if (intCurrentStep == 3)
            {
                if (!LeaveStep3()) return;
                GoToStep2();
                intCurrentStep--;
            }

            else if (intCurrentStep == 2)
            {
                if (!LeaveStep2()) return;
                GoToStep1();
                intCurrentStep--;
            }
        }

        /// <summary>
        /// 按钮单击：下一步
        /// </summary>
        private void btnNext_Click(object sender, RoutedEventArgs e)
        {
            if (intCurrentStep == 1)
            {

                //向前跳转之前执行离开控件中的代码
                if (!LeaveStep1()) return;

                //跳转到下一步
                GoToStep2();

                intCurrentStep++;
            }

            else if (intCurrentStep == 2)
            {

                //向前跳转之前执行离开控件中的代码
                if (!LeaveStep2()) return;

                GoToStep3();

                intCurrentStep++;
            }

            else if (intCurrentStep == 3)
            {

                //向前跳转之前执行离开控件中的代码
                if (!LeaveStep3()) return;
                
                //跳转到下一步
                GoToStep4();
                
                intCurrentStep++;
            }

            else if (intCurrentStep == 4)
            {

                //向前跳转之前执行离开控件中的代码
                if (!LeaveStep4()) return;

                // With prepay, setting DialogResult closes the dialog here and step 5 is never
                // shown; intCurrentStep is still incremented.
                if (blnIsPrepay) DialogResult = true; //关闭对话框
                else GoToStep5(); //跳转到下一步

                intCurrentStep++;
            }

            else if (intCurrentStep == 5)
            {

                //向前跳转之前执行离开控件中的代码
                if (!LeaveStep5()) return;

                //关闭对话框
                this.DialogResult = true;
            }


        }

        #endregion

        /// <summary>
        /// 第一步：选择支付类型
        /// </summary>
        #region 第一步：选择支付类型
        /// <summary>
        /// 离开第一步的函数
        /// </summary>
        public bool LeaveStep1()
        {
            VAddUnchargeStep1 vaddunchargestep1 = (VAddUnchargeStep1)this.ctrlContent.Content;
            // Only the prepay radio button is read; any other choice counts as not prepay.
            blnIsPrepay = (bool)vaddunchargestep1.rbPrepay.IsChecked;
            return true;//正常返回true
        }
        /// <summary>
        /// 进入第一步的函数
        /// </summary>
        public void GoToStep1()
        {
            //创建下个控件，并放入容器中
            VAddUnchargeStep1 vaddunchargestep1 = new VAddUnchargeStep1();
            // Restores the earlier choice when coming back from step 2.
            vaddunchargestep1.rbPrepay.IsChecked = blnIsPrepay;
            this.ctrlContent.Content = vaddunchargestep1;//设置显示的控件

            //设置标题、按钮内容
            txtTitle.Text = "添加挂帐向导-第一步：选择收费类型";
            // Step 1 has no earlier step, so Previous is hidden here; GoToStep2 shows it again.
            btnPrevious.Visibility = Visibility.Hidden;
            btnNext.Content = "下一步";
        }
        #endregion




        /// <summary>
        /// 第二步：选择客户范围
        /// </summary>
        #region 第二步：选择客户范围
        /// <summary>
        /// 离开第二步的函数
        /// </summary>
        public bool LeaveStep2()
        {
            // The checks run in order and stop at the first failure; each shows a warning and
            // returns false, so the step stays on screen.
            VAddUnchargeStep2 vAddUnchargeStep2 = (VAddUnchargeStep2)this.ctrlContent.Content;

            //选择了客户范围
            if (vAddUnchargeStep2.rbOneClient.IsChecked != true && vAddUnchargeStep2.rbSomeClient.IsChecked != true &&
                vAddUnchargeStep2.rbOneBuilding.IsChecked != true && vAddUnchargeStep2.rbAll.IsChecked != true)
            {
                MessageBox.Show("请选择客户范围", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            //如果选择了单一用户的话,必须输入编号
            if (vAddUnchargeStep2.rbOneClient.IsChecked == true &&
                String.IsNullOrEmpty(vAddUnchargeStep2._View.strHouseCode))
            {
                MessageBox.Show("请输入客户编号", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            //如果选择了指定多个用户的话,必须通过弹出对话框的方式选择客户,且至少选择一个
            if (vAddUnchargeStep2.rbSomeClient.IsChecked == true &&
                vAddUnchargeStep2._View.dicSelectedClient.Count < 1)
            {
                MessageBox.Show("请选择客户", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            //如果选择了指定楼宇的话，必须选择楼宇
            if (vAddUnchargeStep2.rbOneBuilding.IsChecked == true &&
                vAddUnchargeStep2._View.SelectedBuilding == null)
            {
                MessageBox.Show("请选择楼宇", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }


            //记录参数
            if (vAddUnchargeStep2.rbOneClient.IsChecked == true) //单户
            {
                // Only the fields for the chosen scope are written, so values from an earlier
                // scope, such as strHouseCode, stay in their fields.
                strHouseCode = vAddUnchargeStep2._View.strHouseCode;
                enumClientScope = EClientScope.OneClient;
            }
            else if (vAddUnchargeStep2.rbSomeClient.IsChecked == true) //多户
            {
                // The view's dictionary is kept by reference, and GoToStep2 passes the same object
                // back, so later edits in step 2 also change this field.
                dicSelectClient = vAddUnchargeStep2._View.dicSelectedClient;
                enumClientScope = EClientScope.SomeClient;
            }
            else if (vAddUnchargeStep2.rbOneBuilding.IsChecked == true) //指定楼宇
            {
                intBuildingID = vAddUnchargeStep2._View.SelectedBuilding.intBuildingID;
                enumClientScope = EClientScope.OneBuilding;
            }
            else if (vAddUnchargeStep2.rbAll.IsChecked == true) //所有用户
            {
                enumClientScope = EClientScope.All;
            }


            return true;//正常返回true
        }
        /// <summary>
        /// 进入第二步的函数
        /// </summary>
        public void GoToStep2()
        {
            //创建下个控件
            VAddUnchargeStep2 vAddUnchargeStep2 = new VAddUnchargeStep2();
            if (this.enumClientScope == EClientScope.OneClient)
            {
                vAddUnchargeStep2.rbOneClient.IsChecked = true;
                vAddUnchargeStep2._View.strHouseCode =strHouseCode;
            }
            else if (this.enumClientScope == EClientScope.SomeClient)
            {
                vAddUnchargeStep2.rbSomeClient.IsChecked = true;
                vAddUnchargeStep2._View.dicSelectedClient = dicSelectClient;
            }
            else if (this.enumClientScope == EClientScope.OneBuilding)
            {
                vAddUnchargeStep2.rbOneBuilding.IsChecked = true;
                // Single needs intBuildingID to match exactly one building in the new control's
                // listBuilding; otherwise it throws.
                vAddUnchargeStep2._View.SelectedBuilding = vAddUnchargeStep2._View.listBuilding.Single(c => c.intBuildingID == this.intBuildingID.Value);
            }
            else if (this.enumClientScope == EClientScope.All)
            {
                vAddUnchargeStep2.rbAll.IsChecked = true;
            }
            this.ctrlContent.Content =vAddUnchargeStep2;//设置显示的控件
            
            //设置标题、按钮
            txtTitle.Text = "添加挂帐向导-第二步：选择客户范围";
            txtTitle.Visibility = Visibility.Visible;
            btnPrevious.Visibility = Visibility.Visible;
            btnNext.Content = "下一步";
        }
        #endregion


        /// <summary>
        /// 第三步：选择挂账订单类别
        /// </summary>
        #region 第三步：选择挂帐订单类别
        /// <summary>
        /// 离开第三步的函数
        /// </summary>
        public bool LeaveStep3()
        {
            VAddUnchargeStep3 vaddunchargestep3 = (VAddUnchargeStep3)this.ctrlContent.Content;

            //是不是忘了选择收费项目
            if (vaddunchargestep3._View.intSelectedSettingID == null)
            {
                MessageBox.Show("请选择收费项目", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            // Value is read only after the null case has returned above.
            intChargeSettingID = vaddunchargestep3._View.intSelectedSettingID.Value;

            return true;//正常返回true
        }
        /// <summary>
        /// 进入第三步的函数
        /// </summary>
        public void GoToStep3()
        {
            //创建下个控件
            VAddUnchargeStep3 vaddunchargestep3 = new VAddUnchargeStep3();
            // Until step 3 has been left once, intChargeSettingID is still 0, and that is the
            // value the new control receives.
            vaddunchargestep3._View.intSelectedSettingID = intChargeSettingID;
            this.ctrlContent.Content = vaddunchargestep3;//设置显示的控件

            //设置标题 
            txtTitle.Text = "添加挂帐向导-第三步：选择收费项目";
            btnPrevious.Visibility = Visibility.Visible;
            btnNext.Content = "下一步";
        }
        #endregion
        


        /// <summary>
        /// 第四步：选择收费标准
        /// </summary>
        #region 第四步：选择收费标准
        /// <summary>
        /// 离开第四步的函数
        /// </summary>
        public bool LeaveStep4()
        {
            VAddUnchargeStep4 vaddunchargestep4 = (VAddUnchargeStep4)this.ctrlContent.Content;


            if (vaddunchargestep4._View.enumMoneyType == null)
            {
                MessageBox.Show("请选择金额计算方式", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            if (vaddunchargestep4._View.enumMoneyType == EMoneyType.SpecifyMoney && vaddunchargestep4._View.decMoney == null)
            {
                MessageBox.Show("请输入指定金额", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            // PriceAndCount and Period both need a unit price and a count type; Period also needs
            // a period count, which is checked below.
            if ((vaddunchargestep4._View.enumMoneyType == EMoneyType.PriceAndCount || vaddunchargestep4._View.enumMoneyType == EMoneyType.Period) && vaddunchargestep4._View.decUnitPrice == null)
            {
                MessageBox.Show("请输入单价", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            if ((vaddunchargestep4._View.enumMoneyType == EMoneyType.PriceAndCount || vaddunchargestep4._View.enumMoneyType == EMoneyType.Period) && vaddunchargestep4._View.intCountType == null)
            {
                MessageBox.Show("请选择计量方式", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            if (vaddunchargestep4._View.enumMoneyType == EMoneyType.Period && vaddunchargestep4._View.decPeriods == null)
            {
                MessageBox.Show("请输入周期", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            //记录参数
            enumMoneyType = vaddunchargestep4._View.enumMoneyType;
            // All the values are stored whatever the method, so figures entered for another method
            // are kept for the next visit to this step.
            decShouldMoney = vaddunchargestep4._View.decMoney;
            decUnitPrice = vaddunchargestep4._View.decUnitPrice;
            intCountType = vaddunchargestep4._View.intCountType;
            decPeriod = vaddunchargestep4._View.decPeriods;

            return true;//正常返回true
        }
        /// <summary>
        /// 进入第四步的函数
        /// </summary>
        public void GoToStep4()
        {
            //创建下个控件
            VAddUnchargeStep4 vaddunchargestep4 = new VAddUnchargeStep4();
            vaddunchargestep4._View.enumMoneyType = enumMoneyType;
            vaddunchargestep4._View.decMoney = decShouldMoney;
            vaddunchargestep4._View.decUnitPrice = decUnitPrice;
            vaddunchargestep4._View.intCountType = intCountType;
            vaddunchargestep4._View.decPeriods = decPeriod;
            this.ctrlContent.Content = vaddunchargestep4;//设置显示的控件

            //设置标题、按钮
            txtTitle.Text = "添加挂帐向导-第四步：选择收费标准";
            btnPrevious.Visibility = Visibility.Visible;
            // For prepay, step 4 is the last step, so Next is labelled as finishing.
            if (blnIsPrepay == true)
            {
                btnNext.Content = "完成";
            }
            else
            {
                btnNext.Content = "下一步";
            }
        }
        #endregion



        /// <summary>
        /// 第五步：选择收费时间
        /// </summary>
        #region 第五步：选择收费时间
        /// <summary>
        /// 离开第五步的函数
        /// </summary>
        public bool LeaveStep5()
        {
            VAddUnchargeStep5 vaddunchargestep5 = (VAddUnchargeStep5)this.ctrlContent.Content;


            if (vaddunchargestep5.dpStartDate.SelectedDate == null)
            {
                MessageBox.Show("请选择开始时间", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            if (vaddunchargestep5.dpEndDate.SelectedDate == null)
            {
                MessageBox.Show("请选择结束时间", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            // An end date equal to the start date passes; only an end date before the start is
            // refused.
            if (vaddunchargestep5.dpEndDate.SelectedDate.Value < vaddunchargestep5.dpStartDate.SelectedDate.Value)
            {
                MessageBox.Show("结束时间不能小于开始时间", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            dtmStartDate=vaddunchargestep5.dpStartDate.SelectedDate.Value;
            dtmEndDate = vaddunchargestep5.dpEndDate.SelectedDate.Value;
            // The memo is not validated, so empty text is stored as is.
            strMemo = vaddunchargestep5.txtMemo.Text;

            return true;//正常返回true
        }
        /// <summary>
        /// 进入第五步的函数
        /// </summary>
        public void GoToStep5()
        {
            //创建下个控件
            VAddUnchargeStep5 vaddunchargestep5 = new VAddUnchargeStep5();
            // On a first visit both dates are null, which leaves the pickers empty.
            vaddunchargestep5.dpStartDate.SelectedDate = dtmStartDate;
            vaddunchargestep5.dpEndDate.SelectedDate = dtmEndDate;
            vaddunchargestep5.txtMemo.Text = strMemo;
            this.ctrlContent.Content = vaddunchargestep5;//设置显示的控件

            //设置标题、按钮
            txtTitle.Text = "添加挂帐向导-第五步：选择收费时间";
            // btnPrevious keeps the visibility GoToStep4 set, so step 5 can still go back.
            btnNext.Content = "完成";
        }


        #endregion

    }
}
