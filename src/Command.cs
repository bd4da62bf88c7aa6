/*
 * Protocol numbers under the names Tracking uses: its search for tracked jobs is the job list
 * request (Server.CMD_LISTJOBS), answered with one packet per job and ended by Server.CMD_EOT, as
 * in Tracking_Delivery.
 */
class Command
{
    public const int CMD_SEARCHTRACKING = Server.CMD_LISTJOBS;
    public const int CMD_RESULT_EOC = Server.CMD_EOT;
}
