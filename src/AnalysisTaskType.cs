/*
 * Text of a task row: the language text of Task.TaskDes, with the row's Parameters filled into its
 * {0}, {1}... places, then '=' and the progress "count/target" while the task is unfinished. The
 * target is the last parameter (the amount the task asks for); a row without parameters shows no
 * progress. TaskSingleTask splits the result at '='.
 */
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;

public static class AnalysisTaskType
{
    public static string AnalysicToDescribe(NGTTaskItem task)
    {
        if (task == null)
        {
            return string.Empty;
        }
        Task row = DBStore.instance.getTask((int)task.taskID);
        if (row == null)
        {
            return string.Empty;
        }
        string des = Game.GetLanguageByKey(row.TaskDes);
        List<int> parameters = row.Parameters;
        if (parameters.Count > 0)
        {
            object[] args = new object[parameters.Count];
            for (int i = 0; i < parameters.Count; i++)
            {
                args[i] = parameters[i];
            }
            try
            {
                des = string.Format(des, args);
            }
            catch (System.FormatException)
            {
            }
            if (task.status == TaskProxy.TASK_DOING)
            {
                int target = parameters[parameters.Count - 1];
                int count = task.count < target ? task.count : target;
                des += "=" + count + "/" + target;
            }
        }
        return des;
    }
}
