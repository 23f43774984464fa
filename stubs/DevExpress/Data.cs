// Stand-in for DevExpress.Data: summary kinds and unbound column types.
namespace DevExpress.Data;

public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
