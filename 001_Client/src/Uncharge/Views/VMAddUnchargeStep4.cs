/*
 * View model for a wizard step that chooses how an amount is given: by unit price and count, as a
 * fixed sum, or by periods. The three boolean properties act as radio-button bindings over the
 * single nullable enumMoneyType, and setting that enum raises change notices for the two
 * Visibility properties that show or hide the price/count and period inputs.
 */
namespace Client.UnCharge.Views
{
    public class VMAddUnchargeStep4 : ViewModelBase
    {
       
        VAddUnchargeWizard.EMoneyType? _enumMoneyType;
        public VAddUnchargeWizard.EMoneyType? enumMoneyType
        {
            get
            {
                return _enumMoneyType;
            }
            set
            {
                _enumMoneyType = value;  

                OnPropertyChanged("PriceOrCountVisibility");
                OnPropertyChanged("PeriodVisibility");
            }
        }
 

          public bool blnMoneyType_Standard
        {
            get
            {
                return enumMoneyType == VAddUnchargeWizard.EMoneyType.PriceAndCount;
            }
            set
            {
                // Setting false does nothing, so the choice only changes when some option is set
                // true.
                if (value)
                {
                    this.enumMoneyType = VAddUnchargeWizard.EMoneyType.PriceAndCount;
                }
 
            }
        }
          public bool blnMoneyType_Specify
          {
              get
              {
                  return enumMoneyType == VAddUnchargeWizard.EMoneyType.SpecifyMoney;
              }
              set
              {
                  if (value)
                  {
                      this.enumMoneyType = VAddUnchargeWizard.EMoneyType.SpecifyMoney;
                  }
                  
              }
          }
          public bool blnMoneyType_Period
          {
              get
              {
                  return enumMoneyType == VAddUnchargeWizard.EMoneyType.Period;
              }
              set
              {
                  if (value)
                  {
                      this.enumMoneyType = VAddUnchargeWizard.EMoneyType.Period;
                  }

              }
          }

          public System.Windows.Visibility PriceOrCountVisibility
          {
              get
              {
                  // Period shows the price/count inputs as well as its own: Period shows both
                  // groups, PriceAndCount shows only price/count, and SpecifyMoney or null hides
                  // both.
                  if (enumMoneyType==VAddUnchargeWizard.EMoneyType.Period ||
                      enumMoneyType ==VAddUnchargeWizard.EMoneyType.PriceAndCount)
                  {
                      return System.Windows.Visibility.Visible;
                  }
                  return System.Windows.Visibility.Collapsed;
              }
          }

          public System.Windows.Visibility PeriodVisibility
          {
              get
              {
                  if (enumMoneyType == VAddUnchargeWizard.EMoneyType.Period)
                  {
                      return System.Windows.Visibility.Visible;
                  }
                  return System.Windows.Visibility.Collapsed;
              }
          }


          public VMAddUnchargeStep4()
          {

              // decPeriods starts at 1 rather than null; the other inputs start null.
              this.decPeriods = 1;

          }



          public decimal? decUnitPrice{ get; set; }
          public int? intCountType { get; set; }
          public decimal? decPeriods { get; set; }
          public decimal? decMoney { get; set; }
    }
}
