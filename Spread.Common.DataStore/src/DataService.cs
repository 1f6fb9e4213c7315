/*
 * Gives callers one place to reach each data source, creating it on first use and handing back the
 * same instance afterwards. Each property checks its backing field, constructs the source if the
 * field is still null and returns the cached object, so no source is built until it is asked for.
 * Each DataService instance keeps its own set of sources.
 */
using Spread.Common.DataStore.DataSourceEntities;

namespace Spread.Common.DataStore
{
    public class DataService
    {
        #region Instance Variables.

        /// <summary>
        /// Each field stays null until its property is first read, and from then on holds the one
        /// instance that property returns.
        /// </summary>
        private JsonDataSource _jsonDataSource = null;
        private DashBoardDataSource _dashBoardSource = null;
        private KPIDataSource _kpiDataSource = null;
        private AccessDataSource _accessDataSource = null;
        private FinancialKPIDataSource _financialKpiDataSource = null;
        private IncomeStatementDataSource _incomeStatementDataSource = null;
        private StudentDashboardDataSource _studentDashboardDataSource = null;
        private StudentCalendarDataSource _studentCalendarDataSource = null;
        private COGSDataSource _cogsDataSource = null;
        private OrderEntryDataSource _orderEntryDataSource = null;

        #endregion

        #region Properties.

        /// <summary>
        /// Every property follows this pattern: the null check means construction happens once per
        /// DataService, and later reads return the same object with whatever state it has gathered.
        /// </summary>
        public JsonDataSource JsonDataSource
        {
            get
            {
                // Nothing here resets these fields, so a source cannot be replaced once created
                // except by making a new DataService.
                if (_jsonDataSource == null)
                {
                    _jsonDataSource = new JsonDataSource();
                }
                return _jsonDataSource;
            }
        }

        /// <summary>
        /// DashBoardDataSource holds no fields, so caching it only saves construction. Each
        /// LoadDashBoardItems call still rereads the JSON files and draws fresh random invoice
        /// days.
        /// </summary>
        public DashBoardDataSource DashBoardDataSource
        {
            get
            {
                if (_dashBoardSource == null)
                {
                    _dashBoardSource = new DashBoardDataSource();
                }
                return _dashBoardSource;
            }
        }

        public KPIDataSource KPIDataSource
        {
            get
            {
                if (_kpiDataSource == null)
                {
                    _kpiDataSource = new KPIDataSource();
                }
                return _kpiDataSource;
            }
        }

        public AccessDataSource AccessDataSource
        {
            get
            {
                if (_accessDataSource == null)
                {
                    _accessDataSource = new AccessDataSource();
                }
                return _accessDataSource;
            }
        }

        public FinancialKPIDataSource FinancialKPIDataSource
        {
            get
            {
                if (_financialKpiDataSource == null)
                {
                    _financialKpiDataSource = new FinancialKPIDataSource();
                }
                return _financialKpiDataSource;
            }
        }

        public IncomeStatementDataSource IncomeStatementDataSource
        {
            get
            {
                if (_incomeStatementDataSource == null)
                {
                    _incomeStatementDataSource = new IncomeStatementDataSource();
                }
                return _incomeStatementDataSource;
            }
        }

        public StudentDashboardDataSource StudentDashboardDataSource
        {
            get
            {
                if (_studentDashboardDataSource == null)
                {
                    _studentDashboardDataSource = new StudentDashboardDataSource();
                }
                return _studentDashboardDataSource;
            }
        }

        public StudentCalendarDataSource StudentCalendarDataSource
        {
            get
            {
                if (_studentCalendarDataSource == null)
                {
                    _studentCalendarDataSource = new StudentCalendarDataSource();
                }
                return _studentCalendarDataSource;
            }
        }

        public COGSDataSource COGSDataSource
        {
            get
            {
                if (_cogsDataSource == null)
                {
                    _cogsDataSource = new COGSDataSource();
                }
                return _cogsDataSource;
            }
        }

        public OrderEntryDataSource OrderEntryDataSource
        {
            get
            {
                if (_orderEntryDataSource == null)
                {
                    _orderEntryDataSource = new OrderEntryDataSource();
                }
                return _orderEntryDataSource;
            }
        }
        #endregion
    }
}
