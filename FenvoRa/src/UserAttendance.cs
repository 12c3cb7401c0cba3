/// <summary>
/// A UserAttendanceTable row; the date is kept as a string.
/// </summary>
[SQLite.Table("UserAttendanceTable")]
public class UserAttendance
{
    public int day;
    public string attendanceDate;
}
