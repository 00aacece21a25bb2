/*
 * Three values, Robot, UI and Role, naming what generated a log entry.
 */
namespace QuaviRa.Models
{
    public enum LogGeneratedBy
    {
        Robot,
        UI,
        Role
    }
}
