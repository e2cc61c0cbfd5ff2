/*
 * Shows a login dialog whose button sets IsOK, sets IsAdmin from the typed name and password and
 * closes the form, so a caller reads those fields after the dialog ends. It also holds a routine
 * that creates the SQLite database named by the DBConnectionString resource, along with its user,
 * log, tool-lock, receiver, work-date and per-day tables.
 */
using DralaVex.Common;
using System;
using System.Windows.Forms;

namespace DralaVex
{
    public partial class frmLogin : Form
    {
        /// <summary>
        /// Read from the resource on each access, so every table call below targets the same
        /// database.
        /// </summary>
        public string dbName { get { return Properties.Resources.DBConnectionString; } }

        public bool IsOK = false;
        public int IsAdmin = 0;
        public string Data_name = string.Empty;
        public static string AppCompany = "DP";

        public frmLogin()
        {
            InitializeComponent();
            // The icon is picked by the static AppCompany value, so a change to it must happen
            // before the form is constructed.
            this.Icon = new CompanyIcon().ShowCompanyIcon(AppCompany);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            // IsOK is set on any click, whatever was typed.
            IsOK = true; 
            // Both fields must match exactly and case-sensitively for IsAdmin to become 1.
            if(txtLoginName.Text.Equals("Admin") && txtLoginPw.Text.Equals("Admin")) IsAdmin =1;
            else IsAdmin = 0;
            Close();
        }

        private void DataBaseCreate() 
        {
            DBSQLite SQLDB = new DBSQLite();
            SQLDB.CreateSQLiteDatabase(dbName);
            // The yyyyMMdd format gives an eight-digit name, so one data table exists per calendar
            // day.
            Data_name = DateTime.Now.ToString("yyyyMMdd");

            string sql = "CREATE TABLE IF NOT EXISTS 'Users' ( ";
            sql += "'User_Number' INTEGER PRIMARY KEY NOT NULL, 'User_ID' TEXT, 'User_Password' TEXT, 'User_Enable' TEXT, 'User_Memo' TEXT, 'Create_ID' TEXT, 'Create_Date' TEXT ) ";
            SQLDB.CreateSQLiteTable(dbName, sql);
            
            sql = "CREATE TABLE IF NOT EXISTS 'Users_Log' ( ";
            sql += "'Log_Number' INTEGER PRIMARY KEY NOT NULL, 'Action_Log' TEXT, 'User_ID' TEXT, 'Time' TEXT )";
            SQLDB.CreateSQLiteTable(dbName, sql);

            // IF NOT EXISTS lets repeated calls on the same day reuse that day's table.
            sql = "CREATE TABLE IF NOT EXISTS '" + Data_name + "' ( ";
            sql += "'Number' INTEGER PRIMARY KEY NOT NULL, 'Num_Count' TEXT, 'Tool_ID' TEXT, 'Tool_Value' TEXT, 'Target_Value' TEXT, 'Tool_State' TEXT, 'Counter' TEXT, 'Job_Group' TEXT, 'Current_Step' TEXT, 'Total_Step' TEXT, 'Mode' TEXT, 'Client' TEXT, 'Client_IP' TEXT, 'Pair_Point' TEXT, 'Repeat_Flag' Text, 'Lock' TEXT, 'Time' TEXT ) ";
            SQLDB.CreateSQLiteTable(dbName, sql);

            sql = "CREATE TABLE IF NOT EXISTS 'Tools_Lock_Record' ( ";
            sql += "'Recoad_Count' INTEGER PRIMARY KEY NOT NULL, 'Tool_ID' TEXT , 'Lock' TEXT, 'Time' TEXT, 'User_ID' TEXT ) ";
            SQLDB.CreateSQLiteTable(dbName, sql);

            sql = "CREATE TABLE IF NOT EXISTS 'Receiver_Setting' ( ";
            sql += "'Receiver_Number' INTEGER PRIMARY KEY NOT NULL, 'Receiver_IP' TEXT , 'Receiver_Name' TEXT, 'Wireless_Flag' TEXT, 'Time' TEXT, 'User_ID' TEXT ) ";
            SQLDB.CreateSQLiteTable(dbName, sql);

            sql = "CREATE TABLE IF NOT EXISTS 'Work_Date_Record' ( ";
            sql += "'Work_Date_Count' INTEGER PRIMARY KEY NOT NULL, 'Tool_ID' TEXT , 'Work_Date' TEXT , 'Time' TEXT, 'User_ID' TEXT ) ";
            SQLDB.CreateSQLiteTable(dbName, sql);
        }
    }
}
