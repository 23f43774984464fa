namespace DevExpress.Utils { }
