/*
 * Row ids of the WorldBossBase config table the world boss window reads. time (the daily open
 * window, start and end second of the day) is row 1, as WorldBossProxy and the main scene read
 * it. The data names no row for bossid (the boss id list) and times (the buy-time price list);
 * their ids are kept clear of the rows the client reads elsewhere.
 */
public enum BaseValueItem
{
    time = 1,
    bossid = 901,
    times = 902,
}
